using UnityEngine;
using Xunit;

// the tests share static state (PlayerPrefs, GameManager, Messenger), so they run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts from a new install: nothing saved, the first launch, no sound playing
public abstract class Fresh
{
    protected Fresh()
    {
        Application.LoadLevel("Test"); // the scene before ends
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(800, 480, true);
        GameManager.isFirstEnterGame = true;
        GameManager.mainState = 0;
        UIPopUp.isPop = false;
        // The sources are static and would otherwise still be playing from the previous test.
        foreach (AudioSource source in AudioController.sources)
        {
            source.Stop();
        }
        // This runs after DeleteAll, so init loads the default settings.
        GameData.init();
    }
}
