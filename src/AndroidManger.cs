/*
 * Wraps the Android activity: each method forwards one named Java method, with its argument if
 * any, to the current activity and returns its answer where there is one.
 */
using UnityEngine;

//Android活动的接口: each call goes into the game's activity
public static class AndroidManger
{
    /// <summary>
    /// Fetched once, when the class is first used; every method below calls through this one
    /// object.
    /// </summary>
    public static AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

    //启动画面显示的秒数
    public static float WaitTime()
    {
        return currentActivity.Call<float>("WaitTime");
    }

    public static void StopWaitView()
    {
        currentActivity.Call("StopWaitView");
    }

    //是否有联网邀请
    public static bool isHaveInvitation()
    {
        return currentActivity.Call<bool>("isHaveInvitation");
    }

    //显示广告
    public static void showFeatureView(int type)
    {
        currentActivity.Call("showFeatureView", type);
    }

    public static void DisableFeatureView()
    {
        currentActivity.Call("DisableFeatureView");
    }

    //评分
    public static void DirectToMarket()
    {
        currentActivity.Call("DirectToMarket");
    }

    public static void DirectToMoreGame()
    {
        currentActivity.Call("DirectToMoreGame");
    }

    public static void DestoryBilling()
    {
        currentActivity.Call("DestoryBilling");
    }
}
