using UnityEngine;

//画质设置: scales the render resolution from the device's screen
public static class Performance
{
    static int screenWidth;
    static int screenHeight;

    //记住设备屏幕大小
    public static void SetScreen(int width, int height)
    {
        screenWidth = width;
        screenHeight = height;
    }

    //画质 0-255, 255为最高; 分辨率不低于一半
    public static int setPerformanceValue(int value)
    {
        value = value < 0 ? 0 : value > 255 ? 255 : value;
        float scale = 0.5f + 0.5f * value / 255;
        Screen.SetResolution((int)(screenWidth * scale), (int)(screenHeight * scale), true);
        return value;
    }
}
