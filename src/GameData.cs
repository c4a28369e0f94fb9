/*
 * Keeps the game's saved settings and progress in Unity PlayerPrefs under fixed keys. Static
 * fields mirror the last values read or written, so other code can use them without another
 * lookup. Several settings share one stored int: GetNBitValue and SetNBitValue split it into
 * fixed-width fields of 2 bits per level grade, 5 bits per motor upgrade, and 8 bits per
 * sensitivity or volume entry. Read methods fall back to the paired default constant when a key is
 * absent, and some methods also push the value into GameManager or AudioController straight away.
 * Writes stay in memory until PlayerPrefs.Save runs, which happens only in Save and SaveConis.
 */
using UnityEngine;

//控制玩家可解锁的关卡数，Menu界面则显示可玩的关卡数
public class GameData
{
    public const int MOTOR_TYPE_COUNT = 8; //车种类个数
    public const int MOTOR_UPDATE_TYPE_COUNT = 6; //车升级类型
    public const int TYPE_UPDATE_LEVEL_COUNT = 6; //升级等级
    public const int CUSTOMZE_TYPE_COUNT = 3;//可自定义种类个数
    public const int LEVEL_COUNT = 48; //关卡个数


    public const string PLAYER_SELECT_MOTOR = "player_select_motor";//玩家当前选中的摩托车ID=0
    public const int PLAYER_SELECT_MOTOR_DEFAULT_VALUE = 0;


    public const string PLAYER_OWN_MOTOR = "player_own_motor";//玩家所拥有的摩托车ID        
    public const int PLAYER_OWN_MOTOR_DEFAULT_VALUE = 1;


    public const string PLAYER_MOTOR_UPDATE_LEVEL = "player_motor_update_level";//玩家摩托车的升级情况 0，0，0
    public const int PLAYER_MOTOR_UPDATE_LEVEL_DEFAULT_VALUE = 0;


    public const string PLAYER_COINS = "player_conis";//玩家剩余金币              
    public const int PLAYER_COINS_DEFAULT_VALUE = 0;

    /// <summary>
    /// The topic index is appended straight after the trailing 1, so topic 0 uses the key
    /// "level_unlock_10" and topic 2 uses "level_unlock_12".
    /// </summary>
    public const string LEVEL_UNLOCK = "level_unlock_1";

    public const int LEVEL_UNLOCK_DEFAULT_VALUE = 0;

    public const string TOPIC_UNLOCK = "topic_unlock_1";
    public const int TOPIC_UNLOCK_DEFAULT_VALUE = 0;

    public const string LEVEL_GET_GRADE = "level_get_grade_";//每一关得到的分数等级数
    /// <summary>
    /// Read as 2-bit fields, this default gives 3 for each of the low 14 levels, because it is 2^28
    /// - 1; for example GetNBitValue(2, 268435455, 0) returns 3.
    /// </summary>
    public const int LEVEL_GET_GRADE_DEFAULT = 268435455;


    public const string TEMP_ADD_SKILL = "temp_add_skill_";//临时试车技能的值
    public const int TEMP_ADD_SKILL_DEFAULT_VALUE = 0;

    public const string CONTROL_SENSTIVE = "control_senstive_";//三种方式灵敏度设置

    /// <summary>
    /// Read as 8-bit fields, this default gives 128 for types 0 and 1 and 0 for type 2, since 32896
    /// is 128 * 256 + 128.
    /// </summary>
    public const int CONTROL_SENSTIVE_DEFAULT_VALUE = 32896;

    public const string CONTROL_TYPE = "control_type";//控制方式设置
    public const int CONTROL_TYPE_DEFAULT_VALUE = 0;

    public const string MUSIC_VALUE = "music_value_";//音台设置默认为255 255
    /// <summary>
    /// Read as 8-bit fields, field 0 (music) and field 1 (sound) each come out as 255, so both
    /// volumes start at 255 / 255 = 1.0.
    /// </summary>
    public const int MUSIC_VALUE_DEFAULT_VALUE = 65535;


    public const string QUALITY_VALUE = "quality_value_";//画质设置
    public const int QUALITY_VALUE_DEFAULT_VALUE = 255;

    public const string Bet_Coins = "bet_coins_";
    public const int Bet_Coins_DEFAULT_VALUE = 0;

    public const string motor_Box = "motor_box_";
    public const int motor_Box_DEFAULT_VALUE = -1;


    public const string AddFree = "add_free";  //赠送金币
    public const int ADD_FREE_DEFAULT_VALUE = 0;

    public const string PLAYER_SELECT_MOTOR_PAINT = "player_select_motor_paint";//玩家当前选中的油漆ID
    public const int PLAYER_SELECT_MOTOR_PAINT_DEFAULT_VALUE = 0;

    public const string PLAYER_SELECT_MOTOR_CUSTOMZE = "player_select_motor_customze"; //玩家当前选中的配件ID_摩托车类型_摩托车自定义部件类型  player_select_motor_customze_0_0
    public const int PLAYER_SELECT_MOTOR_CUSTOMZE_DEFAULT_VALUE = 0;

    public const string PLAYER_HAVED_RATE = "player_haved_rate";//玩家是否已经评价的判断
    public const int PLAYER_HAVED_RATE_DEFAULT_VALUE = 0;


    public const string SHOW_TUTORIALS = "show_tutorials";//玩家是否显示新手引导
    public const int SHOW_TUTORIALS_DEFAULT_VALUE = 0;

    public const string SHOW_FPS_TIPS = "show_fps_tips";//关卡失败时，低FPS的提示判断
    public const int SHOW_FPS_TIPS_DEFAULT_VALUE = 0;

    public static int playerSelectmotor = 0;
    public static int playerOwnmotor = 0;
    /// <summary>
    /// Each entry caches one motor's whole packed upgrade int, not a single level;
    /// ReadMotorUpdateLevel(i, j) pulls out field j.
    /// </summary>
    public static int[] motorUpdateLevel = new int[MOTOR_TYPE_COUNT];
    public static int playerConis = 0;
    public static int LevelUnLockNum = 0;
    /// <summary>
    /// Holds one packed grade int per index 0 to 7, filled by ReadLevelGetGrade using
    /// LEVEL_GET_GRADE plus the index as the key.
    /// </summary>
    public static int[] levelPassGrade = new int[MOTOR_TYPE_COUNT];

    public static int controlValue = 0;
    public static int controlType = 0;
    public static int musicValue = 0;
    public static int qualityValue = 0;
    public static int betcoins = 0;

    //静音判断
    public static bool isMusicing = true;
    public static bool isSounding = true;
    public static float musicVolume = 1.0f;
    public static float soundVolume = 1.0f;


    public static int[] playerSelectPaint = new int[MOTOR_TYPE_COUNT];//玩家当前选择的涂装
    /// <summary>
    /// Indexed as [motor, customize slot], and the same pair forms the key suffix "_motor_slot".
    /// </summary>
    public static int[,] playerSelectCustomze = new int[MOTOR_TYPE_COUNT, CUSTOMZE_TYPE_COUNT];//玩家当前选中的配件


    public static int playerRated = 0;
    public static int playertutorials = 0;//显示教程提示
    public static int showfpsTips = 0;

    //初始化存储
    public static void init()
    {
        // Loads the selected motor, then music (field 0) and sound (field 1) so that isMusicing,
        // isSounding and both volumes are set. It then hands the screen size to Performance before
        // the stored quality is applied, and finally loads the coin balance.
        ReadSelectMotor();
        ReadMusic(0);
        ReadMusic(1);
        Performance.SetScreen(Screen.width, Screen.height);
        ReadQualitySet();
        ReadCoins();
    }

    //测试用
    static void Test()
    {
        SaveConis(10000000);
        SaveTopicUnlok(3);

        SaveLevelUnlock(0, 11);
        SaveLevelUnlock(1, 11);
        SaveLevelUnlock(2, 11);
        SaveLevelUnlock(3, 11);

        for (int k = 0; k < GameData.LEVEL_COUNT; k++)
        {
        }
    }



    //保存当前游戏进度
    public static void Save()
    {
        // Flushes all pending PlayerPrefs writes to disk; apart from SaveConis, the save methods
        // here only set values in memory.
        PlayerPrefs.Save();
    }

    //读取和保存是否评分
    public static bool ReadRate()
    {
        // Falls back to 1 when the key is absent, so with no stored value this returns true;
        // SaveRate also writes 1, so only an explicitly stored 0 or less gives false.
        playerRated = PlayerPrefs.GetInt(PLAYER_HAVED_RATE, 1);
        return playerRated>0;
    }

    public static void SaveAddFree()
    {
        PlayerPrefs.SetInt(AddFree, 1);
    }

    public static int ReadAddFree()
    {
        return PlayerPrefs.GetInt(AddFree, ADD_FREE_DEFAULT_VALUE);
    }

    public static void SaveRate()
    {
        PlayerPrefs.SetInt(PLAYER_HAVED_RATE, 1);
    }

    //读取和保存Fps低的提示状态
    public static bool ReadFpsTips()
    {
        showfpsTips = PlayerPrefs.GetInt(SHOW_FPS_TIPS, SHOW_FPS_TIPS_DEFAULT_VALUE);
        return showfpsTips>0;
    }

    public static void SaveFpsTips()
    {
        PlayerPrefs.SetInt(SHOW_FPS_TIPS, 1);
    }

    //教程是否显示状态
    public static bool ReadShowTutorials(int type)
    {
        // The key is SHOW_TUTORIALS with the type number appended, e.g. "show_tutorials2". It
        // returns true until SaveShowTutorials has stored 1 under that same number.
        playertutorials = PlayerPrefs.GetInt(SHOW_TUTORIALS + type, SHOW_TUTORIALS_DEFAULT_VALUE);
        return playertutorials<1;
    }

    //读取所有关卡获得评价总数
    public static int[] ReadLevelGetGrade()
    {

        for (int i = 0; i < MOTOR_TYPE_COUNT; i++)
        {
            // A missing key falls back to the default, so an unplayed entry reads as 3 in every
            // level field.
            levelPassGrade[i] = PlayerPrefs.GetInt(LEVEL_GET_GRADE + i, LEVEL_GET_GRADE_DEFAULT);
        }
        return levelPassGrade;
    }
    //读取某一个关卡的级数
    public static int ReadLevelGetGrade(int topic, int level)
    {
        // Extracts the 2-bit field at position level; with the default, level 5 gives (268435455 &
        // (3 << 10)) >> 10 = 3.
        int value = PlayerPrefs.GetInt(LEVEL_GET_GRADE + topic, LEVEL_GET_GRADE_DEFAULT);

        return GetNBitValue(2, value, level);
    }

    //存储某个关卡的分数
    public static void SaveLevelGrade(int topic, int level, int grade)
    {
        // Reads the whole packed int so that the fields for the other levels are written back
        // unchanged.
        int value = PlayerPrefs.GetInt(LEVEL_GET_GRADE + topic, LEVEL_GET_GRADE_DEFAULT);
        int lastGrad = GetNBitValue(2, value, level);
        // Only a strictly smaller grade replaces the stored one, and equal or larger values leave
        // the key untouched. With the default of 3, any grade of 0, 1 or 2 gets saved.
        if (grade < lastGrad)
        {
            int result = SetNBitValue(2, value, level, grade);
            PlayerPrefs.SetInt(LEVEL_GET_GRADE + topic, result);
        }
    }

    //存储每级教程完成情况
    public static void SaveShowTutorials(int id, int num)
    {
        PlayerPrefs.SetInt(SHOW_TUTORIALS + id, 1);
    }

    //存储临时值
    public static void SaveTempAddSkill(int iValue)
    {
        // TEMP_ADD_SKILL is used as the full key with nothing appended, so only one temporary
        // value exists.
        PlayerPrefs.SetInt(TEMP_ADD_SKILL, iValue);
    }

    //读取临时值
    public static int ReadTempAddSkill()
    {
        return PlayerPrefs.GetInt(TEMP_ADD_SKILL, TEMP_ADD_SKILL_DEFAULT_VALUE);
    }

    //读取灵敏度
    public static int ReadSenstive(int type)
    {
        // All control types share one int under CONTROL_SENSTIVE at 8 bits each; type selects the
        // byte, so the result ranges from 0 to 255.
        controlValue = PlayerPrefs.GetInt(CONTROL_SENSTIVE, CONTROL_SENSTIVE_DEFAULT_VALUE);
        int senstive = GetNBitValue(8, controlValue, type);
        // Each read also sets the global sensitivity as a fraction; for example, the default 128
        // becomes about 0.502.
        GameManager.controlSensitive = senstive / 255.0f;
        return senstive;
    }

    //存储灵敏度
    public static void SaveSenstive(int iValue, int type)
    {
        // iValue must stay within 0 to 255, because SetNBitValue does not mask it and a larger
        // value spills into the next type's byte.
        GameManager.controlSensitive = iValue / 255.0f;
        controlValue = PlayerPrefs.GetInt(CONTROL_SENSTIVE, CONTROL_SENSTIVE_DEFAULT_VALUE);
        controlValue = SetNBitValue(8, controlValue, type, iValue);
        PlayerPrefs.SetInt(CONTROL_SENSTIVE, controlValue);
    }

    //读取控制方式
    public static int ReadControlType()
    {
        controlType = PlayerPrefs.GetInt(CONTROL_TYPE, CONTROL_TYPE_DEFAULT_VALUE);
        return controlType;
    }

    //存储控制方式
    public static void SaveControlType(int type)
    {
        PlayerPrefs.SetInt(CONTROL_TYPE, type);
    }

    //读取音乐设置
    public static int ReadMusic(int type)
    {
        // Type 0 selects the music byte and any other type takes the sound branch below; type 2 or
        // higher reads a further byte but still updates the sound flags.
        musicValue = PlayerPrefs.GetInt(MUSIC_VALUE, MUSIC_VALUE_DEFAULT_VALUE);
        musicValue = GetNBitValue(8, musicValue, type);
        if (type == 0)
        {
            // Values below 5 count as muted, but the volume is still set from the raw value; for
            // example, 3 gives isMusicing false and musicVolume of about 0.012.
            if (musicValue < 5)
            {
                isMusicing = false;
            }
            else
            {
                isMusicing = true;
            }
            musicVolume = musicValue / 255.0f;
        }
        else
        {
            if (musicValue < 5)
            {
                isSounding = false;
            }
            else
            {
                isSounding = true;
            }
            soundVolume = musicValue / 255.0f;
        }
        return musicValue;
    }

    //存储音乐设置
    public static void SaveMusic(int iValue, int type)
    {
        // The runtime flags, volumes and audio playback are updated before the new value is packed
        // into storage.
        if (type == 0)
        {
            musicVolume = iValue / 255.0f;
            if (iValue < 5)
            {
                isMusicing = false;
                AudioController.stopSound(AUDIO_NAME.Music_Menu);
            }
            else
            {
                isMusicing = true;
                AudioController.SetMusicVolume();
            }
        }
        else
        {
            if (iValue < 5)
            {
                AudioController.stopSound(AUDIO_NAME.MotorEngine);
                AudioController.stopSound(AUDIO_NAME.MotorSplashWater);
                isSounding = false;
            }
            else
            {
                // Starts the engine and splash-water sounds again, passing 0 for the extra
                // arguments of both play calls.
                AudioController.playSoundVolumeAndPitch(AUDIO_NAME.MotorEngine, 0, 0);
                AudioController.playSoundVolume(AUDIO_NAME.MotorSplashWater, 0);
                isSounding = true;
            }
            soundVolume = iValue / 255.0f;
        }
        // Merges iValue into its 8-bit field. Starting from the default 65535, SaveMusic(200, 1)
        // stores (65535 & ~0xFF00) | (200 << 8) = 51455, which leaves music at 255.
        musicValue = PlayerPrefs.GetInt(MUSIC_VALUE, MUSIC_VALUE_DEFAULT_VALUE);
        musicValue = SetNBitValue(8, musicValue, type, iValue);
        PlayerPrefs.SetInt(MUSIC_VALUE, musicValue);
    }

    //读取游戏画质设置
    public static int ReadQualitySet()
    {
        // The cached qualityValue is the raw stored number, while the method returns whatever
        // Performance.setPerformanceValue gives back for it.
        qualityValue = PlayerPrefs.GetInt(QUALITY_VALUE, QUALITY_VALUE_DEFAULT_VALUE);
        return Performance.setPerformanceValue(qualityValue);
    }

    //存储游戏画质设置
    public static void SaveQualitySet(int iValue)
    {
        // Stores the value returned by setPerformanceValue rather than iValue itself, and
        // ReadQualitySet later passes that stored value back in.
        PlayerPrefs.SetInt(QUALITY_VALUE, Performance.setPerformanceValue(iValue));
    }

    //读取玩家账户余额
    public static int ReadCoins()
    {
        return playerConis = PlayerPrefs.GetInt(PLAYER_COINS, PLAYER_COINS_DEFAULT_VALUE);
    }


    //存储玩家账户余额
    public static void SaveConis(int coins)
    {
        GameManager.playerCoins = coins;
        playerConis = coins;
        PlayerPrefs.SetInt(PLAYER_COINS, coins);
        // Unlike the other save methods, this one flushes the coin balance to disk immediately and
        // also updates the copy held by GameManager.
        PlayerPrefs.Save();
    }

    //读取已解锁的关卡
    public static int ReadLevelUnlock(int topic)
    {
        // Also caches the result in LevelUnLockNum, so that field holds whichever topic was read
        // last.
        return LevelUnLockNum = PlayerPrefs.GetInt(LEVEL_UNLOCK + topic, LEVEL_UNLOCK_DEFAULT_VALUE);
    }

    //某一主题的关卡解锁情况
    public static void SaveLevelUnlock(int topic,int nowValue)
    {
        PlayerPrefs.SetInt(LEVEL_UNLOCK+topic, nowValue);
    }

    //读取是否解锁主题
    public static int ReadTopicUnlock()
    {
        return PlayerPrefs.GetInt(TOPIC_UNLOCK, TOPIC_UNLOCK_DEFAULT_VALUE);
    }

    //存储已解锁主题数
    public static void SaveTopicUnlok(int num)
    {
        PlayerPrefs.SetInt(TOPIC_UNLOCK, num);
    }

    //读取已选中的摩托车的ID及位置
    public static int ReadSelectMotor()
    {
        return playerSelectmotor = PlayerPrefs.GetInt(PLAYER_SELECT_MOTOR, PLAYER_SELECT_MOTOR_DEFAULT_VALUE);
    }
    //存储已选中的摩托车的ID及位置
    public static void SaveSelectMotor(int motorType)
    {
        PlayerPrefs.SetInt(PLAYER_SELECT_MOTOR, motorType);
        GameManager.currentSelectMotor = motorType;
    }

    //读取已拥有的摩托车
    public static int ReadOwnMotor()
    {
        return playerOwnmotor = PlayerPrefs.GetInt(PLAYER_OWN_MOTOR, PLAYER_OWN_MOTOR_DEFAULT_VALUE);
    }

    //存储已拥有的摩托车
    public static void SaveOwnMotor(int motorType)
    {
        PlayerPrefs.SetInt(PLAYER_OWN_MOTOR, motorType);
    }

    //读取配件信息
    public static int[,] ReadSelectCustomze()
    {
        for (int i = 0; i < MOTOR_TYPE_COUNT; i++)
        {
            for (int j = 0; j < CUSTOMZE_TYPE_COUNT; j++)
            {
                // Keys take the form "player_select_motor_customze_1_2" for motor 1, slot 2, and
                // each unset slot reads as 0.
                playerSelectCustomze[i, j] = PlayerPrefs.GetInt(PLAYER_SELECT_MOTOR_CUSTOMZE + "_" + i + "_" + j, PLAYER_SELECT_MOTOR_CUSTOMZE_DEFAULT_VALUE);
            }
        }

        return playerSelectCustomze;
    }

    //读取配件信息
    public static int ReadSelectCustomze(int motorType, int customzeType)
    {
        return playerSelectCustomze[motorType, customzeType] = PlayerPrefs.GetInt(PLAYER_SELECT_MOTOR_CUSTOMZE + "_" + motorType + "_" + customzeType, PLAYER_SELECT_MOTOR_CUSTOMZE_DEFAULT_VALUE);
    }
    //存储配件信息
    public static void SaveSelectCustomze(int motorType, int customzeType, int ID)
    {
        playerSelectCustomze[motorType, customzeType] = ID;
        PlayerPrefs.SetInt(PLAYER_SELECT_MOTOR_CUSTOMZE + "_" + motorType + "_" + customzeType, ID);
    }

    //读取当前选择的涂装
    public static int[] ReadSelectPaint()
    {

        for (int i = 0; i < MOTOR_TYPE_COUNT; i++)
        {
            // There is no separator here, so motor 3 uses the key "player_select_motor_paint3".
            playerSelectPaint[i] = PlayerPrefs.GetInt(PLAYER_SELECT_MOTOR_PAINT + i, PLAYER_SELECT_MOTOR_PAINT_DEFAULT_VALUE);
        }
        return playerSelectPaint;
    }

    //读取当前选择的涂装
    public static int ReadSelectPaint(int motorType )
    {
        return playerSelectPaint[motorType] = PlayerPrefs.GetInt(PLAYER_SELECT_MOTOR_PAINT+motorType, PLAYER_SELECT_MOTOR_PAINT_DEFAULT_VALUE);       
    }

    //读取各种摩托车升级情况
    public static int[] ReadMotorUpdateLevel()
    {
        for (int i = 0; i < MOTOR_TYPE_COUNT; i++)
        {
            // Each motor's key holds all of its upgrade fields at 5 bits apiece, so six update
            // types use the low 30 bits.
            motorUpdateLevel[i] = PlayerPrefs.GetInt(PLAYER_MOTOR_UPDATE_LEVEL+"_"+i, PLAYER_MOTOR_UPDATE_LEVEL_DEFAULT_VALUE);
        }
        return motorUpdateLevel;
    }
    //读取各种摩托车升级情况
    public static int ReadMotorUpdateLevel(int i,int j)
    {
        motorUpdateLevel[i] = PlayerPrefs.GetInt(PLAYER_MOTOR_UPDATE_LEVEL + "_" + i, PLAYER_MOTOR_UPDATE_LEVEL_DEFAULT_VALUE);
        // Returns field j of the packed int; for example, a stored 98 (3 * 32 + 2) gives level 2
        // for j 0 and level 3 for j 1.
        return GetNBitValue(5, motorUpdateLevel[i], j);
    }

    /// <summary>
    /// Reads the field at position index and width N by shifting a mask of N ones up to bit
    /// index*N, ANDing it, then shifting back down. For N 8, index 1 and packed 32896 this gives
    /// (32896 &amp; 0xFF00) &gt;&gt; 8 = 128.
    /// </summary>
    static int GetNBitValue(int N, int packed, int index)
    {            
        int mask = (1 << N) - 1;
        return (packed & (mask << (index * N))) >> (index * N);
    }

    /// <summary>
    /// Clears the field at position index and width N in packed, then ORs value in at that
    /// position. value must be between 0 and 2^N - 1, since bits above N are not masked off and
    /// would land in the next field.
    /// </summary>
    static int SetNBitValue(int N, int packed, int index, int value)
    {
        int mask = (1 << N) - 1;

        // submask has zeros only over the target field, so every other field of packed survives
        // the AND.
        int submask = ~(mask << (index * N));

        return (submask & packed) | value << (index * N);
    }

    //更新各种摩托车升级情况
    public static void SaveMotorUpdateLevel(int i,int j, int level)
    {
        // Reads the motor's current packed int first so that its other upgrade fields are kept;
        // the merged result refreshes the cache and is written back.
        int value = PlayerPrefs.GetInt(PLAYER_MOTOR_UPDATE_LEVEL + "_" + i, PLAYER_MOTOR_UPDATE_LEVEL_DEFAULT_VALUE);

        int result = SetNBitValue(5, value, j, level);
        motorUpdateLevel[i] = result;
        PlayerPrefs.SetInt(PLAYER_MOTOR_UPDATE_LEVEL + "_" + i, result);
    }
}
/// <summary>
/// Holds one object's network state as plain fields: the integers Type, netId, ids, wayPoint and
/// lap, a start time, then position, velocity, angular velocity and a four-component rotation.
/// Every value except the integers is a double, so converting to Unity's float-based Vector3 or
/// Quaternion narrows it.
/// </summary>
public class DataCom
{
    public int Type;
    public int netId;
    public int ids;
    public int wayPoint;
    public int lap;
    public double startTime;
    public double px;     // Vị trí X
    public double py;     // Vị trí Y
    public double pz;     // Vị trí Z
    public double vx;     // Vận tốc X
    public double vy;     // Vận tốc Y
    public double vz;
    public double avx;    // Vận tốc góc X
    public double avy;
    public double avz;
    public double ax;     // Xoay X
    public double ay;
    public double az;
    public double aw;
}
