// The host's part of the menu scene, as Unity does it from the scene file: the example and the tests use it.
using UnityEngine;

public static class MenuScene
{
    public const float FRAME = 0.1f; // seconds a frame

    // loads the scene: its objects, the manager's fields, then Awake
    public static MainScenceManger Load()
    {
        Application.LoadLevel("MainScence"); // ends the scene before
        Application.loadedLevel = null;
        Application.quitted = false;
        AndroidJavaObject.calls.Clear();
        AndroidJavaObject.answers["Init"] = true; // the player is signed in for online play
        AndroidJavaObject.answers["WaitTime"] = 1.0f; // the seconds the device's splash view shows

        GameObject scene = Make("MainScence", false); // inactive until its fields are filled
        MainScenceManger menu = scene.AddComponent<MainScenceManger>();
        menu.UIBack = Make("UIBack", false);
        menu.UIMainBtn = Make("UIMainBtn", false);
        menu.UISelectEvent = Make("UISelectEvent", false);
        menu.UISelectEventFlag = Make("UISelectEventFlag", false);
        menu.UIBottomBtn = Make("UIBottomBtn", false);
        menu.UICarrerButton = Make("UICarrerButton", false);
        menu.UIPropButton = Make("UIPropButton", false);
        menu.UIQuickRaceButton = Make("UIQuickRaceButton", false);
        menu.UIMoreGameButton = Make("UIMoreGameButton", false);
        menu.UILastBk = Make("UILastBk", false);
        menu.CameraObject = Make("Main Camera", true);
        menu.Loading = Make("Loading", true);
        menu.UIShowAllCpNumShow = Make("UIShowAllCpNum", false).AddComponent<SimplifyShowNum>();
        menu.UISelectEventFlagTexture1 = new Texture2D();
        menu.UISelectEventFlagTexture2 = new Texture2D();
        scene.active = true;
        return menu;
    }

    static GameObject Make(string name, bool active)
    {
        GameObject obj = new GameObject(name);
        obj.active = active;
        return obj;
    }

    // frames pass
    public static void Wait(float seconds)
    {
        for (float t = FRAME / 2; t < seconds; t += FRAME)
        {
            Engine.Frame(FRAME, KeyCode.None);
        }
    }

    // one frame with a touch on the middle of the screen
    public static void Tap()
    {
        Touch touch = new Touch();
        touch.position = new Vector2(Screen.width / 2, Screen.height / 2);
        Engine.Frame(FRAME, KeyCode.None, touch);
    }

    // one frame with the Escape key down
    public static void Back()
    {
        Engine.Frame(FRAME, KeyCode.Escape);
    }
}
