//比赛模式, kept for the race to read
public static class GameMode
{
    public enum GAMEMODE
    {
        CAREER,
        QUICKRACE,
        ONLINE,
        TUTORIAL
    }

    public static GAMEMODE gameMode = GAMEMODE.CAREER;

    public static void SetGameMode(GAMEMODE mode)
    {
        gameMode = mode;
    }
}
