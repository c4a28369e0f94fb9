//新手引导的种类
public enum ShowTutorials
{
    /// <summary>
    /// Cast to int, this is the index given to GameData.SaveShowTutorials and ReadShowTutorials.
    /// </summary>
    ENTER_GAME
}
