//游戏全局状态
public static class GameManager
{
    public static bool isFirstEnterGame = true; //标题界面显示之前
    public static int mainState = 0; //比赛回来后打开的界面 0-6
    public const int CARRER_MAX_TOPIC = 4; //生涯主题数
    /// <summary>
    /// One entry per career topic, so its length matches CARRER_MAX_TOPIC; each entry is that
    /// topic's level count, 12 here.
    /// </summary>
    public static int[] careerModeLevel = { 12, 12, 12, 12 }; //每个主题的关卡数
    public static int currentLevel = 0;
    public static float currentSmoothValue = 0.0f;
    public static float controlSensitive = 0.0f;
    public static int playerCoins = 0;
    public static int currentSelectMotor = 0;

    //下一场比赛为教程赛
    public static void HelpMode()
    {
        // Only the mode and the level change; coins, the selected motor and the other settings
        // stay as they were.
        GameMode.SetGameMode(GameMode.GAMEMODE.TUTORIAL);
        currentLevel = 0;
    }
}
