//快速赛
public class QuickRace
{
    /// <summary>
    /// Static, so the chosen mode is shared and outlives any scene.
    /// </summary>
    public static int selectGameMode = 0;
}
