/*
 * Runs the boat game's menu scene as a listener on Messenger's scene states. Awake registers it
 * and forces NULL_STATE. Start then picks the first real state from GameManager.isFirstEnterGame
 * and GameManager.mainState. EnterState loads or reactivates the prefabs, camera pose and feature
 * view for each state, and ExitState destroys what a state made, choosing by Messenger's current
 * state. Update polls Escape to step back per state, and on the boat show screen turns a tap into
 * the tutorial load or the main menu. Button handlers share the isClickMain and UIPopUp.isPop
 * guard, play the main buttons' exit animations, wait 0.7 seconds, then change state.
 */
using UnityEngine;
using System.Collections;

public class MainScenceManger : EventState
{	
	private const int MAX_LEVEL = 45;
	
	public GameObject UIQuickRace=null;
	
	public GameObject UIShowBoat=null;
	public GameObject UIBack=null;
	public GameObject UIMainBtn=null;
	public GameObject UISelectEvent=null;
	
	public GameObject UISelectEventLevelRoot=null;
	public GameObject UISelectEventFlag=null;
	public GameObject UISelectSeriesLevelRoot=null;
	public Texture2D UISelectEventFlagTexture1=null;
	public Texture2D UISelectEventFlagTexture2=null;
	
	public GameObject UILastShow=null;
	public GameObject UIBottomBtn=null;
	public GameObject UISelectBoat=null;
	
	public GameObject UIBuyCoins=null;
	
	public GameObject UICarrerButton=null;
	public GameObject UIPropButton=null;
	public GameObject UIQuickRaceButton=null;
	public GameObject UIMoreGameButton=null;
	
	/// <summary>
	/// The online button also sets this to 2, and the back and Escape handling in boat select reads
	/// it to return to series select (0), quick race (1) or online (2); any other value leaves the
	/// state as is.
	/// </summary>
	public static int inType = 0;	// 0:生涯赛 1:快速赛
	/// <summary>
	/// Latch so that a touch held on the boat show screen triggers only one transition; it is
	/// cleared each time SHOW_BOAT_STATE is entered.
	/// </summary>
	private bool isInShowBoatState = false;
	/// <summary>
	/// Time.time when SHOW_BOAT_STATE was entered; Update ignores taps on that screen until 1.8
	/// seconds have passed since.
	/// </summary>
	float time;
	public GameObject UILastBk=null;
	
	public GameObject CameraObject=null;
	
	public GameObject Loading=null;
	
 	public GameObject UIOptions=null;
	public GameObject UIDialogBuyCoins=null;
	
	/// <summary>
	/// Made lazily in PICHELP_STATE and destroyed again when that state is exited.
	/// </summary>
	private GameObject UIPicHelp;
	
	public GameObject UIOnline=null;


    public SimplifyShowNum UIShowAllCpNumShow = null;
	
	/// <summary>
	/// While true, Update returns at once, so neither Escape nor taps are handled; Start and
	/// several EnterState cases clear it, and being static it keeps its value across scene loads.
	/// </summary>
	public static bool isNoResponse = false;
	
	private Vector3 mainScenePosition;
	private Vector3 mainSceneAngel;
	
	/// <summary>
	/// Puts the camera at the stored main menu pose; most menu states call this on entry.
	/// </summary>
	private void SetMainSceneCameraPar()
	{
		CameraObject.transform.position = mainScenePosition;
		CameraObject.transform.eulerAngles = mainSceneAngel;
	}
	
	private Vector3 selectBoatPosition;
	private Vector3 selectBoatAngel;
	
	/// <summary>
	/// Called only when boat selection is entered without an existing UISelectBoat, so coming back
	/// from a screen that kept it leaves the camera where it is.
	/// </summary>
	private void SetSelectBoatCameraPar()
	{
		CameraObject.transform.position = selectBoatPosition;
		CameraObject.transform.eulerAngles = selectBoatAngel;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Clears the popup flag so the click handlers' isPop check does not block input carried
		// over from an earlier scene.
		UIPopUp.isPop = false;
		// On first launch, waits AndroidManger.WaitTime() seconds before the boat show screen;
		// otherwise restores the state stored as 0 to 6 in GameManager.mainState, and any other
		// value stays in the NULL_STATE set by Awake.
		if (GameManager.isFirstEnterGame == true)
		{	
			StartCoroutine(WaitStartTime(AndroidManger.WaitTime()));
		}
		else
		{
			if(GameManager.mainState == 0)
			{
				Messenger.EnterState(ScenceState.MAIN_STATE);
			}
			else if(GameManager.mainState == 1)
			{
				Messenger.EnterState(ScenceState.LAST_SHOW_STATE);
			}
		    else if(GameManager.mainState == 2)
			{
				Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
			}
			else if(GameManager.mainState == 3)
			{
				Messenger.EnterState(ScenceState.ONLINE_STATE);
			}
			else if(GameManager.mainState == 4)
			{
				Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
			}
		    else if(GameManager.mainState == 5)
			{
				Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
			}
		    else if(GameManager.mainState == 6)
			{
				Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
			}
			
			// Only this branch plays the menu music here; the first launch plays it at the end of
			// WaitStartTime.
			AudioController.playSound(AUDIO_NAME.Music_Menu);
		}
		
		// Resets the click guard and the input blocks, since the static flags keep whatever an
		// earlier scene left in them.
		isClickMain = false;
		isNoResponse = false;
		MySingleTouchPointButton.isDialogState = false;
	}
	
	void Awake()
	{
		// Awake runs before Start, so this component is listening and NULL_STATE is current before
		// Start enters a real state.
		Messenger.AddListener(this);
		Messenger.EnterState(ScenceState.NULL_STATE);
		
		if (GameManager.isFirstEnterGame == false)
		{
			// The Loading object stays visible only on first launch, where WaitStartTime hides it
			// after the wait.
			Loading.active = false;
		}
		else
		{
			GameData.init(); //启动时读取设置
		}
	}
	
	private IEnumerator  WaitStartTime(float time){
		
		// The wait length comes from AndroidManger.WaitTime(); after it, the native wait view is
		// stopped before the boat show screen appears.
		yield return new WaitForSeconds (time);
		AndroidManger.StopWaitView();
		Messenger.EnterState(ScenceState.SHOW_BOAT_STATE);
		// Clearing the flag sends later loads of this scene through Start's mainState branch
		// instead of this wait.
		GameManager.isFirstEnterGame = false;
		
		AudioController.playSound(AUDIO_NAME.Music_Menu);
		Loading.active = false;
	}

	
	void OnDisable()
	{
		// Pairs with AddListener in Awake, so a disabled manager gets no more state callbacks.
		Messenger.RemoveListener(this);
	}
	
	/// <summary>
	/// Sums the missing grade points over all unlocked career levels: for each topic i, levels 0 to
	/// careerModeLevel[i]-1 each add 3 minus their grade when the grade is below 3. For example,
	/// grades 3, 1 and 0 give 0+2+3 = 5, shown as "5k".
	/// </summary>
	private void ShowAllCp()
	{
		int sum = 0;
		for (int i = 0; i < GameManager.CARRER_MAX_TOPIC; i++)
		{
			for (int j = 0; j < GameManager.careerModeLevel[i]; j++)
			{
				if (GameData.ReadLevelGetGrade(i, j) < 3)
					sum += 3 - GameData.ReadLevelGetGrade(i, j);
			}
		}
        // The string goes to SimplifyShowNum left aligned, with 8 as its second argument.
        UIShowAllCpNumShow.show(sum.ToString() + 'k', 8, SimplifyShowNum.NumberAlignment.Left);
	}
	
	/// <summary>
	/// The click handlers wait 0.7 seconds after this call so the four exit animations can play
	/// before the state changes.
	/// </summary>
	private void PlayQuitMainButton()
	{
		UICarrerButton.animation.Play("CareerOut");
		UIPropButton.animation.Play("PropOut");
		UIQuickRaceButton.animation.Play("QuickOut");
		UIMoreGameButton.animation.Play("MoreGameOut");
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame; setting obj to null changes only this
	/// parameter, not the field that was passed in.
	/// </summary>
	private void DestoryGameObject(GameObject obj)
	{
		if (obj != null)
		{
			Destroy(obj);
			obj=null;
		}
	}
	
	public override void EnterState (ScenceState state)
	{
		switch(state)
		{
			// Boat show screen: resets the tap latch and guards and starts the 1.8 second timer.
			// UIPopUpBk is found by name so Update can ignore touches on it, and it may be null.
			case ScenceState.SHOW_BOAT_STATE:
				isInShowBoatState = false;
				isClickMain = false;
				isNoResponse = false;
				MySingleTouchPointButton.isDialogState = false;
				
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				AndroidManger.isHaveInvitation();
				
				UIPopUpBk = GameObject.Find("UIPopUpBk");
				
				time = Time.time;
				if (UISelectBoat != null)
				{
					Destroy(UISelectBoat);
				}
				break;
			// Main menu: resets the quick race mode and smoothing value, hides event select and
			// the back button, shows the main buttons but hides the more-game and prop buttons.
			case ScenceState.MAIN_STATE:
				QuickRace.selectGameMode = 0;
				GameManager.currentSmoothValue =0.0f;
				isClickMain = false;
				isNoResponse = false;
				MySingleTouchPointButton.isDialogState = false;
				AndroidManger.DisableFeatureView();
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				UISelectEvent.SetActiveRecursively(false);
				UIBack.SetActiveRecursively(false);
				UIMainBtn.SetActiveRecursively(true);
				UIMoreGameButton.SetActiveRecursively(false);
				UIPropButton.SetActiveRecursively(false);
				// The bottom bar is turned on only when it is inactive.
				if (!UIBottomBtn.active)
					UIBottomBtn.SetActiveRecursively(true);
				
				break;
			case ScenceState.ONLINE_STATE:
				isClickMain = false;
				isNoResponse = false;
				MySingleTouchPointButton.isDialogState = false;
			
				AndroidManger.showFeatureView(1);
				
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				UIBack.SetActiveRecursively(true);
				UIMainBtn.SetActiveRecursively(false);
				UIBottomBtn.SetActiveRecursively(false);
				// Made once on entry; ExitState destroys it when ONLINE_STATE is left.
				if (UIOnline == null)
					UIOnline = Instantiate(Resources.Load("UIOnline")) as GameObject;
				
				if (UISelectBoat != null)
				{
					Destroy(UISelectBoat);
				}
				
				break;
			case ScenceState.SELECT_EVENT_STATE:
				
				AndroidManger.showFeatureView(1);
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				UIBack.SetActiveRecursively(true);
				UIMainBtn.SetActiveRecursively(false);
				UIBottomBtn.SetActiveRecursively(false);
				
				if (!UISelectEvent.active)
					UISelectEvent.SetActiveRecursively(true);
				// A new level root is made at z = 2 on each entry to this state, and ExitState
				// destroys it when the state is left.
				UISelectEventLevelRoot = Instantiate(Resources.Load("UISelectEventLevelRoot"), new Vector3(0f, 0f, 2f), Quaternion.identity) as GameObject;
				
				// Texture 1 marks the event list; SELECT_SERIES_STATE sets texture 2 on the same
				// flag.
				UISelectEventFlag.guiTexture.texture = UISelectEventFlagTexture1;

                ShowAllCp();

				break;
				
			case ScenceState.SELECT_SERIES_STATE:
				AndroidManger.showFeatureView(1);
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				if (!UISelectEvent.active)
					UISelectEvent.SetActiveRecursively(true);
				UISelectSeriesLevelRoot = Instantiate(Resources.Load("UISelectSeriesLevelRoot"), new Vector3(0f, 0f, 2f), Quaternion.identity) as GameObject;
				
				UIBack.SetActiveRecursively(true);
				UIBottomBtn.SetActiveRecursively(false);
				
				UISelectEventFlag.guiTexture.texture = UISelectEventFlagTexture2;

                ShowAllCp();
				break;
				
			case ScenceState.LAST_SHOW_STATE:
				
				AndroidManger.showFeatureView(1);
				
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				UIBack.SetActiveRecursively(true);
				UIBottomBtn.SetActiveRecursively(false);
				if (UILastShow == null)
				{
					UILastShow = Instantiate( Resources.Load("UILastShow")) as GameObject;
				}
				
				break;
				
			// Boat selection: the camera move and background animation run only when UISelectBoat
			// is absent, which is the case when arriving from outside boat selection.
			case ScenceState.SELECT_MOTOR_BOATSTATE:
				isClickMain = false;
				isNoResponse = false;
				MySingleTouchPointButton.isDialogState = false;
				
				UIMainBtn.SetActiveRecursively(false);
				AndroidManger.DisableFeatureView();
				
				if (UISelectBoat == null)
				{
					SetSelectBoatCameraPar();
					UILastBk.active = true;
					UILastBk.animation.Play();
				}
				
				if (UIShowBoat == null)
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				UIBottomBtn.SetActiveRecursively(false);
				
				UISelectEvent.SetActiveRecursively(false);
				
				// UISelectBoat is made a frame later by WaitFor.
				StartCoroutine(WaitFor());
				
				break;
			case ScenceState.BUY_COINS_STATE:
			
				AndroidManger.DisableFeatureView();
				
				// Made at z = 5 the first time and reactivated afterwards; ExitState destroys it
				// when this state is left.
				if (UIBuyCoins == null)
				{
					UIBuyCoins = Instantiate(Resources.Load("UIBuyCoins"), new Vector3(0, 0, 5), Quaternion.identity) as GameObject;
				}
				else
				{
					UIBuyCoins.SetActiveRecursively(true);
				}
				
				break;
			case ScenceState.QUICK_RACE_STATE:
			
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				UIBottomBtn.SetActiveRecursively(false);
				UIMainBtn.SetActiveRecursively(false);
				UIBottomBtn.SetActiveRecursively(false);
			
				UIBack.SetActiveRecursively(true);
				
				if (UIQuickRace == null)
				{
					UIQuickRace = Instantiate( Resources.Load("UIQuickRace")) as GameObject;
				}
				else
				{
					UIQuickRace.SetActiveRecursively(true);
				}
				
				break;
			case ScenceState.OPTIONS_STATE:
			
				AndroidManger.showFeatureView(1);
				
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				UIBottomBtn.SetActiveRecursively(false);
				UISelectEvent.SetActiveRecursively(false);
				UIMainBtn.SetActiveRecursively(false);
				
				
				if (UIOptions == null)
				{
					UIOptions = Instantiate(Resources.Load("UIOptions")) as GameObject;
				}
				else
				{
					UIOptions.SetActiveRecursively(true);
				}
				
				UIBack.SetActiveRecursively(true);
				
				break;
				
				case ScenceState.PICHELP_STATE:
				
				AndroidManger.showFeatureView(1);
				
				SetMainSceneCameraPar();
				if( UIShowBoat == null )
				{
					UIShowBoat = Instantiate( Resources.Load("UIShowBoat")) as GameObject;
				}
				
				UIBottomBtn.SetActiveRecursively(false);
				UISelectEvent.SetActiveRecursively(false);
				UIMainBtn.SetActiveRecursively(false);
				
				
				if (UIPicHelp == null)
				{
					UIPicHelp = Instantiate(Resources.Load("UIPicHelp")) as GameObject;
				}
				else
				{
					UIPicHelp.SetActiveRecursively(true);
				}
				
				UIBack.SetActiveRecursively(true);
				
				break;
			case ScenceState.BUY_COINS_TIPS:
				AndroidManger.DisableFeatureView();
				// Stays true until ExitState for BUY_COINS_TIPS sets it back to false.
				MySingleTouchPointButton.isDialogState = true;
				if (UIDialogBuyCoins == null)
				{
					UIDialogBuyCoins = Instantiate(Resources.Load("UIDialogBuyCoins")) as GameObject;
				}
				break;
		}
		
	}
	
	/// <summary>
	/// Yields one frame before instantiating, so the boat select UI appears the frame after the
	/// state is entered; the null check stops a second copy.
	/// </summary>
	private IEnumerator WaitFor()
	{
		yield return null;
		if (UISelectBoat == null)
		{
			UISelectBoat = Instantiate( Resources.Load("UISelectBoat")) as GameObject;
		}
	}
	
	/// <summary>
	/// Switches on Messenger.GetCurrentState(), not on the state argument. States without a case,
	/// such as MAIN_STATE, SHOW_BOAT_STATE and LAST_SHOW_STATE, leave their objects in place.
	/// </summary>
	public override void ExitState (ScenceState state)
	{
		switch(Messenger.GetCurrentState())
		{
			case ScenceState.BUY_COINS_STATE:
				DestoryGameObject(UIBuyCoins);
				break;
			case ScenceState.SELECT_MOTOR_BOATSTATE:
				// Cancels any pending Invoke of PlayIdleAnim on this component.
				CancelInvoke("PlayIdleAnim");
				break;
			case ScenceState.OPTIONS_STATE:
				AndroidManger.DisableFeatureView();
				DestoryGameObject(UIOptions);
				UIBack.SetActiveRecursively(false);
				break;
		    case ScenceState.PICHELP_STATE:
				AndroidManger.DisableFeatureView();
				DestoryGameObject(UIPicHelp);
				UIBack.SetActiveRecursively(false);
				break;
			case ScenceState.QUICK_RACE_STATE:
				AndroidManger.DisableFeatureView();
				DestoryGameObject(UIQuickRace);
				break;
			case ScenceState.BUY_COINS_TIPS:
				MySingleTouchPointButton.isDialogState = false;
				DestoryGameObject(UIDialogBuyCoins);
				break;
			case ScenceState.SELECT_SERIES_STATE:
				DestoryGameObject(UISelectSeriesLevelRoot);
				break;
			case ScenceState.SELECT_EVENT_STATE:
				DestoryGameObject(UISelectEventLevelRoot);
				break;
			case ScenceState.ONLINE_STATE:
				AndroidManger.DisableFeatureView();
				DestoryGameObject(UIOnline);
				break;
		}
	}
	
	/// <summary>
	/// Runs only when no click is in progress and no popup is shown. Sets inType to 0 and career
	/// mode, then opens event select after the 0.7 second exit animation.
	/// </summary>
	private IEnumerator  UICareerBtnOnClick()
	{
		if(isClickMain == false && UIPopUp.isPop == false)
		{
			isClickMain = true;
			
			PlayQuitMainButton();
			
			yield return new WaitForSeconds(0.7f);
			inType = 0;
			GameMode.SetGameMode(GameMode.GAMEMODE.CAREER);
			Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
			
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
		
	}
	
	private IEnumerator  UIOnlineModeBtnOnClick()
	{
		// Calls the Android activity's Init through the Java bridge; if it returns false the tap
		// does nothing.
		if(AndroidManger.currentActivity.Call<bool>("Init") == false)
		{
			yield return null;	
		}
		else
		if(isClickMain == false && UIPopUp.isPop == false)
		{
			isClickMain = true;
			
			PlayQuitMainButton();
			
			yield return new WaitForSeconds(0.7f);
			// Sets inType to 2 so that back from boat select returns to ONLINE_STATE.
			inType = 2;
			GameMode.SetGameMode(GameMode.GAMEMODE.ONLINE);
			Messenger.EnterState(ScenceState.ONLINE_STATE);
			
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
	}
	
	private IEnumerator  UIQuickRaceBtnOnClick()
	{
		if(isClickMain == false && UIPopUp.isPop == false)
		{
			isClickMain = true;
			
			PlayQuitMainButton();
			
			yield return new WaitForSeconds(0.7f);
			inType = 1;
			GameMode.SetGameMode(GameMode.GAMEMODE.QUICKRACE);
			Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
			
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
	}

	private void EventItemSrollViewOnClick()
	{
		Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
	}
	
	/// <summary>
	/// The chosen index is stored as GameManager.currentLevel before boat selection opens.
	/// </summary>
	private void SeriesItemSrollViewOnClick(int index)
	{
		GameManager.currentLevel = index;
		Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
	}
	
	/// <summary>
	/// Mirrors the Escape handling in Update for the states listed. Buy coins, options and picture
	/// help return to the previous state through EnterPreState, and other states ignore the button.
	/// </summary>
	private void UIBackButtonOnClick()
	{
		switch( Messenger.GetCurrentState() )
		{
		  case ScenceState.LAST_SHOW_STATE:
			  Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
			  break;
		  case ScenceState.SELECT_EVENT_STATE:
			  Messenger.EnterState(ScenceState.MAIN_STATE);
			  break;
		  case ScenceState.SELECT_MOTOR_BOATSTATE:
			  if (inType == 0)
				Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
			  else if (inType == 1)
				  Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
			  else if (inType == 2)
				  Messenger.EnterState(ScenceState.ONLINE_STATE);
			  break;
		  case ScenceState.SELECT_SERIES_STATE:
			  Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
			  break;
		  case ScenceState.UPDATE_MOTOR_BOATSTATE:
			  Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
		  	  break;
		  case ScenceState.BUY_COINS_STATE:
			 
			  Messenger.EnterPreState();
			  break;
			case ScenceState.QUICK_RACE_STATE:
		     Messenger.EnterState(ScenceState.MAIN_STATE);	
		     break;
			case ScenceState.OPTIONS_STATE:
			Messenger.EnterPreState();
			break;
			case ScenceState.PICHELP_STATE:
			Messenger.EnterPreState();
			break;
			case ScenceState.ONLINE_STATE:
			Messenger.EnterState(ScenceState.MAIN_STATE);
			break;
		}
	}
	
	private IEnumerator  UISettingBtnOnClick()
	{
		// Checks only isClickMain, not UIPopUp.isPop. The 0.7 second wait for the exit animation
		// applies only when leaving MAIN_STATE; other states continue after a zero wait.
		if(isClickMain == false)
		{
			isClickMain = true;
			if(Messenger.GetCurrentState() == ScenceState.MAIN_STATE)
			{
				PlayQuitMainButton();
				yield return new WaitForSeconds(0.7f);
			}
			else
			{
				yield return new WaitForSeconds(0.0f);
			}
			
			Messenger.EnterState(ScenceState.OPTIONS_STATE);
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
	}
	
	/// <summary>
	/// Uses strict comparisons, so a point exactly on an edge of the screen rect counts as outside.
	/// </summary>
	private bool inArea(Vector2 position,GameObject mArea)
	{
		return position.x > mArea.guiTexture.GetScreenRect().xMin
			&& position.x < mArea.guiTexture.GetScreenRect().xMax
			&& position.y > mArea.guiTexture.GetScreenRect().yMin
			&& position.y < mArea.guiTexture.GetScreenRect().yMax;
	}		
	
	private IEnumerator UIHelpBtnOnClick()
	{
		// Follows the same pattern as the settings handler but opens PICHELP_STATE.
		if(isClickMain == false)
		{
			isClickMain = true;
			if(Messenger.GetCurrentState() == ScenceState.MAIN_STATE)
			{
				PlayQuitMainButton();
				yield return new WaitForSeconds(0.7f);
			}
			else
			{
				yield return new WaitForSeconds(0.0f);
			}
			
			Messenger.EnterState(ScenceState.PICHELP_STATE);
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
	}
	
	/// <summary>
	/// Opens the store page unless a menu click is in progress.
	/// </summary>
	private void UIRateBtnOnClick()
	{		
		if(isClickMain == false)
		{
	        AndroidManger.DirectToMarket();
		}
	}
	
	private void UIMoreGameBtnOnClick()
	{
		if(isClickMain == false)
		{
	        AndroidManger.DirectToMoreGame();
		}
	}
	
	/// <summary>
	/// Rects under 50 pixels tall are extended 10 pixels down before the test. For example, y = 100
	/// with height 40 becomes y = 90 with height 50, covering 90 to 140.
	/// </summary>
	private bool inArea(Touch touch,GameObject mArea)
	{
		Rect rect = mArea.guiTexture.GetScreenRect();
		
		if(rect.height<50)
		{
				rect.y-=10;
				
				rect.height+=10;
		}
		
		return touch.position.x > rect.xMin
			&& touch.position.x < rect.xMax
			&& touch.position.y > rect.yMin
			&& touch.position.y < rect.yMax;
	}

	/// <summary>
	/// Popup background found when SHOW_BOAT_STATE is entered; touches inside it do not start the
	/// game.
	/// </summary>
	GameObject UIPopUpBk;
	bool noTouchOnPopUp;
	void Update()
	{
		if(isNoResponse == true)
		{
			return;
		}
		
		// Each state maps Escape to its back step; only MAIN_STATE and SHOW_BOAT_STATE quit the
		// application, saving GameData first.
		switch(Messenger.GetCurrentState())
		{
		case ScenceState.MAIN_STATE:
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// Saves and tears down billing before quitting.
				GameData.Save();
				AndroidManger.DestoryBilling();
				Application.Quit();
			}
			
			break;	
			
		case ScenceState.LAST_SHOW_STATE:
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
			}
			
			break;
			
		case ScenceState.SELECT_EVENT_STATE:
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Messenger.EnterState(ScenceState.MAIN_STATE);
			}
			
			break;
		
		case ScenceState.SELECT_MOTOR_BOATSTATE:
		
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if (inType == 0)
					Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
				else if (inType == 1)
					Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
				else if (inType == 2)
					Messenger.EnterState(ScenceState.ONLINE_STATE);
		  }
		
		    break;
			
	    case ScenceState.SELECT_SERIES_STATE:
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
			}
			break;
		  case ScenceState.UPDATE_MOTOR_BOATSTATE:
			  if(Input.GetKeyDown(KeyCode.Escape))
			  {
			      Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
		      }
		      break;
		  case ScenceState.BUY_COINS_STATE:
			 	if(Input.GetKeyDown(KeyCode.Escape)){
			      	Messenger.EnterPreState();
				}
		        break;
			case ScenceState.OPTIONS_STATE:
				if(Input.GetKeyDown(KeyCode.Escape)){
			      	Messenger.EnterPreState();
				}
				  break;
			  case ScenceState.PICHELP_STATE:
				if(Input.GetKeyDown(KeyCode.Escape)){
			      	Messenger.EnterPreState();
				}
				  break;
			case ScenceState.ONLINE_STATE:
				if(Input.GetKeyDown(KeyCode.Escape)){
			      	Messenger.EnterState(ScenceState.MAIN_STATE);
				}
				break;
		case ScenceState.SHOW_BOAT_STATE:
			
			// Touches inside the popup background block the tap, so using the popup does not also
			// leave the screen.
			noTouchOnPopUp = true;
			
			if(UIPopUpBk!=null)
			{
				foreach(Touch touch in Input.touches)
				{
					if(inArea(touch, UIPopUpBk))
					{
						noTouchOnPopUp = false;
						break;
					}
					
				}
			}
			
			if(noTouchOnPopUp && Time.time - time > 1.8f)
			{
				// touchCount stays above zero while a finger is held, so the isInShowBoatState
				// latch keeps this from firing every frame.
				if(Input.touchCount > 0 ||Input.GetMouseButtonDown(0) )
				{
					if(!isInShowBoatState)
					{
						isInShowBoatState = true;
						
						// When the enter-game tutorial flag is set, switches to help mode and
						// loads the "Loading" scene; otherwise the camera animates to the main
						// menu.
						if(GameData.ReadShowTutorials((int)ShowTutorials.ENTER_GAME))
						{
							GameManager.HelpMode();
							Application.LoadLevel("Loading");
						}
						else
						{
							StartCoroutine(StartMainState());
						}
					}
				}
			}
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				GameData.Save();
		        Application.Quit();
			}
		
			break;
			
		}
		
	}
	
	/// <summary>
	/// Set by the click handlers during their 0.7 second wait so repeat taps are dropped, and
	/// cleared once the new state is entered.
	/// </summary>
	private bool isClickMain = false;
	
	/// <summary>
	/// Plays cameraAnim2 and waits one second before entering MAIN_STATE.
	/// </summary>
	private IEnumerator StartMainState()
	{
		CameraObject.animation.Play("cameraAnim2");
		yield return new WaitForSeconds(1f);
		Messenger.EnterState(ScenceState.MAIN_STATE);
		
	}
}
