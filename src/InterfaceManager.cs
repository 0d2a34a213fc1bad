/*
 * Runs the game's menus, in-game panels and camera gestures, reading and writing shared state
 * through the ScriptHub reference: sim holds board and timer flags, PD holds saved player data,
 * and CM, COLM, LS and IAP are other subsystems. A round starts with PlayMode0 or PlayMode1, which
 * hide the title and run SetBoardReady. The clear coroutines score the round and save. The restart
 * and exit paths reset the sim fields before setting the board up again. Once appReady is set,
 * Update turns touch or mouse input into a code in swipeDir, and WorkSwipe applies that code to
 * the rotator, pivot and zoom transforms; GameUI then refreshes the labels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class InterfaceManager : MonoBehaviour{

	public GameObject title;
	public GameObject menuPanel;
	public GameObject mList;
	public GameObject settingsPanel;
	public GameObject resetConfirmPanel;
	public GameObject thanksPanel;
	public GameObject IAPPanel;
	public GameObject menuQuit;
	public GameObject menuButton;
	/// <summary>
	/// True while the menu panel is open. The Show/Hide pairs for IAP, thanks, how-to and
	/// collection use it to decide whether to hide and later restore the menu panel or the menu
	/// button.
	/// </summary>
	public bool showMenu;
	public GameObject howPanel;
	public GameObject adCounter;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject MsoundOn;
	public GameObject MsoundOff;
	public GameObject match;
	public GameObject add;

	public GameObject nCol;
	public GameObject grids;

	public GameObject t2Lock;
	public GameObject t3Lock;

	public GameObject Theme1On;
	public GameObject Theme1Off;
	public GameObject Theme2On;
	public GameObject Theme2Off;
	public GameObject Theme3On;
	public GameObject Theme3Off;

	public GameObject c2Req;
	public GameObject c3Req;

	public GameObject col1Panel;
	public GameObject mode1Panel;
	public GameObject mode1NewBestT;
	public GameObject mode1PrizePanel;
	public UILabel mode1PrizeCount;
	public GameObject mode1ClearPanel;
	public GameObject mode0Panel;
	public GameObject mode0HardReset;
	public GameObject mode0ClearPanel;
	public GameObject mode0NewBestT;
	public GameObject mode0fin0;
	public GameObject mode0fin1;
	public GameObject mode0fin2;
	public GameObject mode0fin3;

	public UILabel turns;
	public UILabel cTime;
	public UILabel bestTurns;
	public UILabel bestTime;
	public UILabel wins;
	public UISprite timer;

	public GameObject timeFail;
	public GameObject timeWin;
	public UILabel m0BtimeVal;
	public UILabel m0timeVal;
	public UILabel m0p0;
	public UILabel m0p1;
	public UILabel m0p2;
	public UILabel m0p3;

	public UISprite pSprite;
	public GameObject grid20;

	public Vector3 grabCue;

	public Animation matchPop;
	public Animation addPop;

	public GameObject newColPop;


	public GameObject adPlayCounter;
	public UILabel adPlayCountVal;

	/// <summary>
	/// Shared hub through which every method here reaches the simulation, player data and the other
	/// managers; it must be assigned before the first Update, which reads it.
	/// </summary>
	public AllScripts ScriptHub;

	/// <summary>
	/// Input and output buffers for FormatTimeToString: set floatToFormat, call the method, then
	/// read formattedTimeString. The B pair works the same way for the best time.
	/// </summary>
	public float floatToFormat;
	public float floatToFormatB;
	public string formattedTimeString;
	public string formattedTimeStringB;

	/// <summary>
	/// Bucket of the last mode 0 finish, 0 to 3, set by ParseMode0FinType.
	/// </summary>
	public int finType;



	public Transform rotator;
	public float rotSpeed;
	public Transform pivot;
	public Transform camZoom;
	/// <summary>
	/// Limits in degrees on the pivot's local x angle; WorkSwipe steps between them by 1.5 per
	/// frame and clamps to them.
	/// </summary>
	public float maxPivot;
	public float minPivot;
	/// <summary>
	/// Despite the names, maxZoom is the lowest allowed local z of camZoom and minZoom the highest;
	/// WorkSwipe clamps z into [maxZoom, minZoom].
	/// </summary>
	public float maxZoom;
	public float minZoom;
	/// <summary>
	/// Shortest drag, in screen pixels, that HandleSwipe accepts as a swipe; shorter drags leave
	/// swipeDir unchanged.
	/// </summary>
	public float minSwipeLength;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	
	/// <summary>
	/// Mouse press and release positions, kept apart from the touch positions above.
	/// </summary>
	private Vector2 firstClickPos;
	private Vector2 secondClickPos;

	public bool IsBusy;
	/// <summary>
	/// Gesture code read by WorkSwipe: 0 none, 1 up, 2 right, 3 down, 4 left, 5 fingers spreading,
	/// 6 fingers pinching.
	/// </summary>
	public int swipeDir;
	/// <summary>
	/// Compared against the components of the normalized swipe vector, so a useful value lies
	/// between 0 and 1; a smaller value demands a straighter swipe.
	/// </summary>
	public float swipeThreshold;
	



	/// <summary>
	/// Shows only the title at launch and caches the Animation components of match and add, which
	/// later code plays by clip name.
	/// </summary>
	public virtual void Start () {
		title.SetActive(true);
		mode1Panel.SetActive(false);
		mode0Panel.SetActive(false);
		menuPanel.SetActive(false);
		howPanel.SetActive(false);
		settingsPanel.SetActive(false);

		matchPop = match.GetComponent<Animation>();
		addPop = add.GetComponent<Animation>();
	}

	/// <summary>
	/// Hides the new-collection popup and plays addHide even while the board spins. The menu itself
	/// opens only when not spinning, hiding that mode's panel and the grids. When the board is
	/// ready, the list sits at y 0 with the quit entry shown.
	/// </summary>
	public virtual void ShowMenu () {
		ScriptHub.IM.newColPop.SetActive(false);
		ScriptHub.IM.addPop.Play("addHide");
		if (!ScriptHub.sim.spinning && ScriptHub.sim.mode == 1) {
			showMenu = true;
			menuPanel.SetActive(true);
			menuButton.SetActive(false);
			grids.SetActive(false);
			mode1Panel.SetActive(false);
			if (ScriptHub.sim.boardReady) {
				grids.SetActive(false);
				mList.transform.localPosition = new Vector3(mList.transform.localPosition.x, 0, mList.transform.localPosition.z);
				menuQuit.SetActive(true);
			}
		} 
		if (!ScriptHub.sim.spinning && ScriptHub.sim.mode == 0) {
			showMenu = true;
			menuPanel.SetActive(true);
			menuButton.SetActive(false);
			grids.SetActive(false);
			mode0Panel.SetActive(false);
			if (ScriptHub.sim.boardReady) {
				grids.SetActive(false);
				mList.transform.localPosition = new Vector3(mList.transform.localPosition.x, 0, mList.transform.localPosition.z);
				menuQuit.SetActive(true);
			}
		} 

		// Runs after both mode blocks and overrides their list position whenever no board is in
		// play: y 97 with quit hidden.
		if (!ScriptHub.sim.boardReady) {
			mList.transform.localPosition = new Vector3(mList.transform.localPosition.x, 97, mList.transform.localPosition.z);
			menuQuit.SetActive(false);
		}
	}

	/// <summary>
	/// Reverses ShowMenu without checking spinning. The grids are always re-enabled, but the mode
	/// panel returns only once the board is ready.
	/// </summary>
	public virtual void HideMenu () {
		showMenu = false;
		menuPanel.SetActive(false);
		menuButton.SetActive(true);
		grids.SetActive(true);
		if (ScriptHub.sim.mode == 1 && ScriptHub.sim.boardReady) {
			grids.SetActive(true);
			mode1Panel.SetActive(true);
			mList.transform.localPosition = new Vector3(mList.transform.localPosition.x, 0, mList.transform.localPosition.z);
		}
		if (ScriptHub.sim.mode == 0 && ScriptHub.sim.boardReady) {
			grids.SetActive(true);
			mode0Panel.SetActive(true);
			mList.transform.localPosition = new Vector3(mList.transform.localPosition.x, 0, mList.transform.localPosition.z);
		}
		if (!ScriptHub.sim.boardReady) {
			mList.transform.localPosition = new Vector3(mList.transform.localPosition.x, 97, mList.transform.localPosition.z);
			menuQuit.SetActive(false);
		}
	}

	/// <summary>
	/// Each of these pairs must be closed by its Hide partner while showMenu is unchanged, or the
	/// wrong object is restored. The buy button is hidden once IAPremoveAds equals 1.
	/// </summary>
	public virtual void ShowIAP () {
		if (showMenu) menuPanel.SetActive(false);
		if (!showMenu) menuButton.SetActive(false);
		if (ScriptHub.IAP.IAPremoveAds == 1) ScriptHub.IAP.buyBut.SetActive(false);
		IAPPanel.SetActive(true);
	}

	public virtual void HideIAP () {
		if (showMenu) menuPanel.SetActive(true);
		if (!showMenu) menuButton.SetActive(true);
		IAPPanel.SetActive(false);
	}

	public virtual void ShowThanks () {
		if (showMenu) menuPanel.SetActive(false);
		if (!showMenu) menuButton.SetActive(false);
		thanksPanel.SetActive(true);
	}

	public virtual void HideThanks () {
		if (showMenu) menuPanel.SetActive(true);
		if (!showMenu) menuButton.SetActive(true);
		thanksPanel.SetActive(false);
	}

	public virtual void ShowHow () {
		if (showMenu) menuPanel.SetActive(false);
		if (!showMenu) menuButton.SetActive(false);
		howPanel.SetActive(true);
	}

	public virtual void HideHow () {
		if (showMenu) menuPanel.SetActive(true);
		if (!showMenu) menuButton.SetActive(true);
		howPanel.SetActive(false);
	}

	public virtual void ShowCollection () {
		if (showMenu) menuPanel.SetActive(false);
		if (!showMenu) menuButton.SetActive(false);
		col1Panel.SetActive(true);
	}

	public virtual void HideCollection () {
		if (showMenu) menuPanel.SetActive(true);
		if (!showMenu) menuButton.SetActive(true);
		col1Panel.SetActive(false);
	}

	/// <summary>
	/// Reset confirmation replaces the settings panel, and hiding it returns to settings, not to
	/// the menu.
	/// </summary>
	public virtual void ShowResetConfirm () {
		settingsPanel.SetActive(false);
		resetConfirmPanel.SetActive(true);
	}

	public virtual void HideResetConfirm () {
		settingsPanel.SetActive(true);
		resetConfirmPanel.SetActive(false);
	}

	public virtual void ShowSettingsPanel () {
		menuPanel.SetActive(false);
		settingsPanel.SetActive(true);
	}

	public virtual void HideSettingsPanel () {
		menuPanel.SetActive(true);
		settingsPanel.SetActive(false);
	}

	/// <summary>
	/// Gesture input waits for appReady, but GameUI refreshes labels from the very first frame, so
	/// ScriptHub's sim and PD must exist from the start.
	/// </summary>
	public virtual void Update () {
		if (ScriptHub.appReady) DetectSwipe();
		if (ScriptHub.appReady) WorkSwipe();
		GameUI();
	}

	/// <summary>
	/// Mirrors PD.theme onto the toggle buttons: the chosen theme shows its On object and the other
	/// two show their Off objects. A theme value outside 1 to 3 leaves the buttons as they are.
	/// </summary>
	public virtual void SetButtons () {
		if (ScriptHub.PD.theme == 1) {
			Theme1On.SetActive(true);
			Theme2On.SetActive(false);
			Theme3On.SetActive(false);
			
			Theme1Off.SetActive(false);
			Theme2Off.SetActive(true);
			Theme3Off.SetActive(true);
		} else if (ScriptHub.PD.theme == 2) {
			Theme1On.SetActive(false);
			Theme2On.SetActive(true);
			Theme3On.SetActive(false);
			
			Theme1Off.SetActive(true);
			Theme2Off.SetActive(false);
			Theme3Off.SetActive(true);
		} else if (ScriptHub.PD.theme == 3) {
			Theme1On.SetActive(false);
			Theme2On.SetActive(false);
			Theme3On.SetActive(true);
			
			Theme1Off.SetActive(true);
			Theme2Off.SetActive(true);
			Theme3Off.SetActive(false);
		}
	}

	/// <summary>
	/// Each ThemeN button sets the same toggles as SetButtons, stores the theme, has CM rebuild
	/// through PreSetUp, and saves at once so the choice persists.
	/// </summary>
	public virtual void Theme1 () {
		Theme1On.SetActive(true);
		Theme2On.SetActive(false);
		Theme3On.SetActive(false);

		Theme1Off.SetActive(false);
		Theme2Off.SetActive(true);
		Theme3Off.SetActive(true);

		ScriptHub.PD.theme = 1;
		ScriptHub.CM.PreSetUp();
		ScriptHub.SaveInternal();
	}

	public virtual void Theme2 () {
		Theme1On.SetActive(false);
		Theme2On.SetActive(true);
		Theme3On.SetActive(false);

		Theme1Off.SetActive(true);
		Theme2Off.SetActive(false);
		Theme3Off.SetActive(true);

		ScriptHub.PD.theme = 2;
		ScriptHub.CM.PreSetUp();
		ScriptHub.SaveInternal();

	}

	public virtual void Theme3 () {
		Theme1On.SetActive(false);
		Theme2On.SetActive(false);
		Theme3On.SetActive(true);

		Theme1Off.SetActive(true);
		Theme2Off.SetActive(true);
		Theme3Off.SetActive(false);

		ScriptHub.PD.theme = 3;
		ScriptHub.CM.PreSetUp();
		ScriptHub.SaveInternal();
	}

	/// <summary>
	/// Runs every frame. While no board is ready, it reapplies the lock overlays from COLM's unlock
	/// flags, along with the theme toggles. Mode 1 shows turn, best, win and prize counts; mode 0
	/// shows the four finish counters and both times.
	/// </summary>
	public virtual void GameUI () {
		adPlayCountVal.text = ScriptHub.sim.internalTurn.ToString ();

		if (!ScriptHub.sim.boardReady) {
			t2Lock.SetActive(true);
			t3Lock.SetActive(true);
			if (ScriptHub.COLM.t2Unlocked) t2Lock.SetActive(false);
			if (ScriptHub.COLM.t3Unlocked) t3Lock.SetActive(false);
			SetButtons();
		}

		if (ScriptHub.sim.mode == 1) {
			turns.text = ScriptHub.PD.currentTurns.ToString();
			bestTurns.text = ScriptHub.PD.bestTurns.ToString();
			wins.text = ScriptHub.PD.totalWon.ToString();
			mode1PrizeCount.text = ScriptHub.sim.prizeCount.ToString ();
		}
		if (ScriptHub.sim.mode == 0) {
			m0p0.text = ScriptHub.PD.m0p0.ToString();
			m0p1.text = ScriptHub.PD.m0p1.ToString();
			m0p2.text = ScriptHub.PD.m0p2.ToString();
			m0p3.text = ScriptHub.PD.m0p3.ToString();

			// Fraction of the countdown used: runtime 3 with countDownTime 10 fills the sprite to
			// 0.3.
			timer.fillAmount = (ScriptHub.sim.runtime / ScriptHub.sim.countDownTime);
			floatToFormat = ScriptHub.sim.runtime;
			FormatTimeToString();
			m0timeVal.text = formattedTimeString;

			floatToFormatB = ScriptHub.PD.m0bestTime;
			FormatTimeToStringB();
			m0BtimeVal.text = formattedTimeStringB;

		}
	}

	/// <summary>
	/// intSeconds holds whole seconds modulo 60. For example, 65.437 formats as "05.43", and 9.5
	/// formats as "09.50". Times of a minute or more wrap around.
	/// </summary>
	public virtual void FormatTimeToString () {
		int intSeconds = Mathf.FloorToInt(floatToFormat % 60);
		int tenths = Mathf.FloorToInt((floatToFormat * 10) % 10);
		int hundredths = Mathf.FloorToInt((floatToFormat * 100) % 10);
		formattedTimeString = string.Format("{0:00}.{1}{2}",intSeconds, tenths, hundredths);
	}

	/// <summary>
	/// Same arithmetic as FormatTimeToString, applied to the best time. For 7.25, seconds is 7,
	/// tenths is floor(72.5 % 10) = 2 and hundredths is floor(725 % 10) = 5, giving "07.25".
	/// </summary>
	public virtual void FormatTimeToStringB () {
		int intSeconds = Mathf.FloorToInt(floatToFormatB % 60);
		int tenths = Mathf.FloorToInt((floatToFormatB * 10) % 10);
		int hundredths = Mathf.FloorToInt((floatToFormatB * 100) % 10);
		formattedTimeStringB = string.Format("{0:00}.{1}{2}",intSeconds, tenths, hundredths);
	}
	
	public virtual void Quit () {
		SceneManager.LoadScene("Main");
	}

	/// <summary>
	/// Returns from either mode to the title. It stops and zeroes the timer, clears the result
	/// overlays, marks the board unready and due for reset, restores chipCount to 20, nulls the
	/// tmat, to and test object slots, zeroes the turn count and sets mode 0. Each print writes a
	/// numbered step marker to the console.
	/// </summary>
	public virtual void BeginExitToFront () {
		print("e1");
		ScriptHub.IM.timeFail.SetActive(false);
		print("e2");
		ScriptHub.IM.timeWin.SetActive(false);
		print("e3");
		ScriptHub.sim.runtime = 0;
		ScriptHub.sim.runTimer = false;
		print("e4");
		ScriptHub.sim.timeUp = false;
		print("e5");

		ScriptHub.sim.cleared = false;
		print("e6");
		ScriptHub.sim.boardReady = false;
		print("e7");
		ScriptHub.sim.resetBoard = true;
		print("e8");

		ScriptHub.sim.chipCount = 20;
		print("e9");
		
		ScriptHub.sim.cueMatch = false;
		print("e10");
		ScriptHub.sim.have = 0;
		print("e11");
		ScriptHub.sim.tmat1 = null;
		print("e12");
		ScriptHub.sim.tmat2 = null;
		print("e13");
		ScriptHub.sim.to1s = null;
		print("e15");
		ScriptHub.sim.to2s = null;
		print("e16");
		ScriptHub.sim.test1Obj = null;
		print("e17");
		ScriptHub.sim.test2Obj = null;
		print("e18");
		ScriptHub.IM.addPop.Play("addHide");
		print("e19");
		mode1Panel.SetActive(false);
		print("e20");
		mode1NewBestT.SetActive(false);
		print("e21");
		mode0NewBestT.SetActive(false);
		print("e22");
		mode1ClearPanel.SetActive(false);
		print("e23");
		mode0Panel.SetActive(false);
		print("e24");
		mode0ClearPanel.SetActive(false);
		print("e25");
		ScriptHub.PD.currentTurns = 0;
		print("e26");
		ScriptHub.sim.mode = 0;
		print("e27");
		ScriptHub.sim.testFlip = false;
		print("e28");
		FinishExit();
	}

	/// <summary>
	/// Completes the exit by showing the title and calling CM.SetUp with matFunct reset to 0.
	/// </summary>
	public virtual void FinishExit () {
		print("e29");
		title.SetActive(true);
		print("e30");
		ScriptHub.CM.matFunct = 0;
		print("e31");
		ScriptHub.CM.SetUp();
		print("e32");
	}

	/// <summary>
	/// Stops the timer and marks the board cleared and unready. HardDelay then waits 2 seconds
	/// before flagging a reset and running the same rebuild as RestartMode0.
	/// </summary>
	public virtual void HardRestartMode0 () {
		mode0Panel.SetActive(false);
		ScriptHub.sim.runTimer = false;
		ScriptHub.sim.boardReady = false;
		ScriptHub.sim.cleared = true;
		StartCoroutine(HardDelay());
	}

	public virtual IEnumerator HardDelay () {
		yield return new WaitForSeconds(2F);
		ScriptHub.sim.resetBoard = true;
		StartCoroutine(FinRestartMode0());
	}

	public virtual void RestartMode1 () {
		ScriptHub.sim.resetBoard = true;
		StartCoroutine(FinRestartMode1());
	}

	/// <summary>
	/// Restarts with no delay, flagging resetBoard before FinRestartMode0 rebuilds.
	/// </summary>
	public virtual void RestartMode0 () {
		ScriptHub.sim.runTimer = false;
		ScriptHub.sim.resetBoard = true;
		StartCoroutine(FinRestartMode0());
	}

	/// <summary>
	/// Rebuilds the board and hides the mode 0 panels. After 0.15 seconds it clears the round state
	/// as BeginExitToFront does and starts a new round through PlayMode0, which turns resetBoard
	/// back off.
	/// </summary>
	public virtual IEnumerator FinRestartMode0 () {
		ScriptHub.CM.matFunct = 0;
		ScriptHub.CM.SetUp();
		mode0Panel.SetActive(false);
		mode0ClearPanel.SetActive(false);
		yield return new WaitForSeconds(0.15F);
		ScriptHub.sim.cleared = false;
		ScriptHub.sim.boardReady = false;
		mode0NewBestT.SetActive(false);
		ScriptHub.sim.chipCount = 20;
		ScriptHub.sim.cueMatch = false;
		ScriptHub.sim.have = 0;
		ScriptHub.sim.tmat1 = null;
		ScriptHub.sim.tmat2 = null;
		ScriptHub.sim.to1s = null;
		ScriptHub.sim.to2s = null;
		ScriptHub.sim.test1Obj = null;
		ScriptHub.sim.test2Obj = null;
		PlayMode0();
	}

	/// <summary>
	/// Mode 1 version of the rebuild; it also hides the add popup and zeroes the turn count before
	/// PlayMode1.
	/// </summary>
	public virtual IEnumerator FinRestartMode1 () {
		ScriptHub.IM.addPop.Play("addHide");
		ScriptHub.CM.matFunct = 0;
		ScriptHub.CM.SetUp();
		yield return new WaitForSeconds(0.15F);
		ScriptHub.sim.cleared = false;
		ScriptHub.sim.boardReady = false;
		ScriptHub.sim.chipCount = 20;
		ScriptHub.sim.cueMatch = false;
		ScriptHub.sim.have = 0;
		ScriptHub.sim.tmat1 = null;
		ScriptHub.sim.tmat2 = null;
		ScriptHub.sim.to1s = null;
		ScriptHub.sim.to2s = null;
		ScriptHub.sim.test1Obj = null;
		ScriptHub.sim.test2Obj = null;
		mode1Panel.SetActive(false);
		mode1NewBestT.SetActive(false);
		mode1ClearPanel.SetActive(false);
		ScriptHub.PD.currentTurns = 0;
		PlayMode1();
	}

	/// <summary>
	/// Hides the hard-reset button, counts the play, selects mode 0 with testFlip on and hides the
	/// title. It starts SetBoardReady, clears the timer and result overlays, and raises the frame
	/// target to 60 for play.
	/// </summary>
	public virtual void PlayMode0 () {
		ScriptHub.IM.mode0HardReset.SetActive(false);
		ScriptHub.CountAdPlays ();
		ScriptHub.sim.resetBoard = false;
		ScriptHub.sim.mode = 0;
		ScriptHub.sim.testFlip = true;
		HideTitle();
		StartCoroutine(SetBoardReady());
		ScriptHub.IM.timeFail.SetActive(false);
		ScriptHub.IM.timeWin.SetActive(false);
		ScriptHub.sim.runtime = 0;
		ScriptHub.sim.timeUp = false;
		Application.targetFrameRate = 60;
	}

	public virtual void PlayMode1 () {
		ScriptHub.CountAdPlays ();
		ScriptHub.COLM.SetUpPrize();
		mode1PrizePanel.SetActive(true);
		ScriptHub.sim.resetBoard = false;
		ScriptHub.sim.mode = 1;
		// The prize count depends on the theme: 24, 22 or 20 for themes 1 to 3. Any other theme
		// keeps the previous count.
		if (ScriptHub.PD.theme == 1) ScriptHub.sim.prizeCount = 24;
		if (ScriptHub.PD.theme == 2) ScriptHub.sim.prizeCount = 22;
		if (ScriptHub.PD.theme == 3) ScriptHub.sim.prizeCount = 20;
		HideTitle();
		StartCoroutine(SetBoardReady());
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// Stops the timer before scoring, so the best time and the finish bucket use the final
	/// runtime. The clear panel appears 1 second later, and the frame target drops to 24.
	/// </summary>
	public virtual IEnumerator Mode0Cleared () {
		ScriptHub.sim.runTimer = false;
		Mode0Checks();
		yield return new WaitForSeconds(1F);
		mode0ClearPanel.SetActive(true);
		ScriptHub.IM.mode0HardReset.SetActive(false);
		Application.targetFrameRate = 24;
	}

	public virtual IEnumerator Mode1Cleared () {
		Mode1Checks();
		yield return new WaitForSeconds(1F);
		mode1ClearPanel.SetActive(true);
		Application.targetFrameRate = 24;
		
	}
	/// <summary>
	/// A bestTurns of 0 means no best yet, so the first win always records. Example: with a best of
	/// 12, a current count of 9 becomes the new best. Total wins rise by one, then the data saves.
	/// </summary>
	public virtual void Mode1Checks () {
		mode1NewBestT.SetActive(false);
		if (ScriptHub.PD.currentTurns < ScriptHub.PD.bestTurns && ScriptHub.PD.bestTurns > 0) {
			mode1NewBestT.SetActive(true);
			ScriptHub.LS.MatchSound();
			ScriptHub.PD.bestTurns = ScriptHub.PD.currentTurns;
		}
		if (ScriptHub.PD.bestTurns == 0) {
			mode1NewBestT.SetActive(true);
			ScriptHub.LS.MatchSound();
			ScriptHub.PD.bestTurns = ScriptHub.PD.currentTurns;
			print("yaya");
		}
		ScriptHub.PD.totalWon += 1;
		ScriptHub.SaveGameData();
	}

	/// <summary>
	/// The finish bucket and counters are set before the best time is compared, and SaveGameData
	/// then stores both.
	/// </summary>
	public virtual void Mode0Checks () {
		mode0NewBestT.SetActive(false);
		ParseMode0FinType();
		ParseMode0Datas();
		ScriptHub.SaveGameData();
	}

	/// <summary>
	/// A sound value of 0 means on at full volume and 1 means muted. The value is applied to
	/// AudioListener and to both pairs of buttons, without saving.
	/// </summary>
	public virtual void SetSoundButt () {
		if (ScriptHub.PD.sound == 0) {
			AudioListener.volume = 1F;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			MsoundOn.SetActive(true);
			MsoundOff.SetActive(false);
		}
		if (ScriptHub.PD.sound == 1) {
			AudioListener.volume = 0F;
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			MsoundOn.SetActive(false);
			MsoundOff.SetActive(true);
		}
	}

	/// <summary>
	/// Flips between those two values and saves; any other value changes nothing but is still
	/// saved.
	/// </summary>
	public virtual void ToggleSound () {
		if (ScriptHub.PD.sound == 0) {
			ScriptHub.PD.sound = 1;
			AudioListener.volume = 0F;
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			MsoundOn.SetActive(false);
			MsoundOff.SetActive(true);
		} else if (ScriptHub.PD.sound == 1) {
			ScriptHub.PD.sound = 0;
			AudioListener.volume = 1F;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			MsoundOn.SetActive(true);
			MsoundOff.SetActive(false);
		}
		ScriptHub.SaveInternal();
	}

	/// <summary>
	/// The first clause records the time when no best exists yet (0). The second clause cannot also
	/// fire in the same call, because runtime then equals the best. Example: a best of 7.2 and a
	/// runtime of 6.9 make 6.9 the new best.
	/// </summary>
	public virtual void ParseMode0Datas () {
		if (ScriptHub.PD.m0bestTime == 0) {
			mode0NewBestT.SetActive(true);
			ScriptHub.PD.m0bestTime = ScriptHub.sim.runtime;
			ScriptHub.LS.CollectSound();
		}
		if (ScriptHub.PD.m0bestTime != 0 && ScriptHub.sim.runtime < ScriptHub.PD.m0bestTime) {
			mode0NewBestT.SetActive(true);
			ScriptHub.PD.m0bestTime = ScriptHub.sim.runtime;
			ScriptHub.LS.CollectSound();
		}
	}

	/// <summary>
	/// Buckets the final runtime: 6 or less is type 1, above 6 and below 7 is type 2, 7 up to below
	/// 8 is type 3, and 8 or more is type 0. Example: 6.5 shows fin2 and adds one to m0p2. Type 0
	/// plays its own sound and adds to no counter.
	/// </summary>
	public virtual void ParseMode0FinType () {
		HideFinTypes();
		if (ScriptHub.sim.runtime >= 8) {
			mode0fin0.SetActive(true);
			finType = 0;
			ScriptHub.LS.Mode0FinSound();
		}
		if (ScriptHub.sim.runtime <= 6) {
			mode0fin1.SetActive(true);
			finType = 1;
			ScriptHub.PD.m0p1 += 1;
			ScriptHub.LS.CollectSound();
		}
		if (ScriptHub.sim.runtime > 6 && ScriptHub.sim.runtime < 7) {
			mode0fin2.SetActive(true);
			finType = 2;
			ScriptHub.PD.m0p2 += 1;
			ScriptHub.LS.CollectSound();
		}
		if (ScriptHub.sim.runtime >= 7 && ScriptHub.sim.runtime < 8) {
			mode0fin3.SetActive(true);
			finType = 3;
			ScriptHub.PD.m0p3 += 1;
			ScriptHub.LS.CollectSound();
		}
		print("NEEED FIN TYPES");
	}

	public virtual void HideFinTypes () {
		mode0fin0.SetActive(false);
		mode0fin1.SetActive(false);
		mode0fin2.SetActive(false);
		mode0fin3.SetActive(false);
	}

	public virtual void HideTitle () {
		title.SetActive(false);
	}

	/// <summary>
	/// Shows the grids and this mode's panel at once, but boardReady becomes true only 0.5 seconds
	/// later. Until then, GameUI keeps refreshing the locks, and ShowMenu and HideMenu treat the
	/// board as not in play.
	/// </summary>
	public virtual IEnumerator SetBoardReady () {
		ScriptHub.sim.resetBoard = false;
		if (ScriptHub.sim.mode == 1) {
			grids.SetActive(true);
			mode1Panel.SetActive(true);
		}
		if (ScriptHub.sim.mode == 0) {
			grids.SetActive(true);
			mode0Panel.SetActive(true);
		}
		yield return new WaitForSeconds(0.5F);
		ScriptHub.sim.boardReady = true;
	}

	/// <summary>
	/// Flags a board reset and shows the title over the closed result panels. Unlike
	/// BeginExitToFront, it leaves mode, timer and round state as they are.
	/// </summary>
	public virtual void StartExitGame () {
		ScriptHub.sim.resetBoard = true;
		mode1ClearPanel.SetActive(false);
		mode0ClearPanel.SetActive(false);
		title.SetActive(true);
	}

	/// <summary>
	/// Touch takes precedence. With a finger down, each Moved frame re-measures the drag from the
	/// touch's start, so a held drag keeps WorkSwipe acting until the touch ends and swipeDir
	/// returns to 0. Without touches, the mouse is measured from press to release, and the code
	/// stays set until a later swipe long enough to change it.
	/// </summary>
	public virtual void DetectSwipe () {
	        if (Input.touches.Length > 0) { 
	            Touch t = Input.GetTouch(0); 
	            if (t.phase == TouchPhase.Began) { 
	                firstPressPos = new Vector2(t.position.x, t.position.y);  
	            } 
	            if (t.phase == TouchPhase.Moved) { 
	                secondPressPos = new Vector2(t.position.x, t.position.y);  
	                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);  
	                HandleSwipe();
	            } 
				if (t.phase == TouchPhase.Ended) {
					swipeDir = 0;
				}
	        } else {
				if (Input.GetMouseButtonDown(0)) { 
					firstClickPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);  
				} 
				if (Input.GetMouseButtonUp(0)) { 
					secondClickPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);  
					currentSwipe = new Vector3(secondClickPos.x - firstClickPos.x, secondClickPos.y - firstClickPos.y);  
					HandleSwipe();
				} 
			}
	    }

	/// <summary>
	/// Drags shorter than minSwipeLength return at once and keep the previous code. Otherwise the
	/// vector is normalized: with threshold 0.5, a drag of (10, 100) becomes about (0.10, 0.99),
	/// its x lies inside ±0.5 and y is positive, so it is up (1). A diagonal whose components both
	/// exceed the threshold matches no branch and leaves 0.
	/// </summary>
	public virtual void HandleSwipe () { 
	        if (currentSwipe.magnitude < minSwipeLength){ 
	            return;
	        }
		    currentSwipe.Normalize(); 
		    swipeDir = 0;
	        if (currentSwipe.y > 0 && currentSwipe.x > -swipeThreshold && currentSwipe.x < swipeThreshold){ 
	            swipeDir = 1;
	        } 
	        else if (currentSwipe.y < 0 && currentSwipe.x > -swipeThreshold && currentSwipe.x < swipeThreshold){ 
	            swipeDir = 3;
	        } 
	        else if (currentSwipe.x < 0 && currentSwipe.y > -swipeThreshold && currentSwipe.y < swipeThreshold){ 
	            swipeDir = 4;
	        } 
	        else if (currentSwipe.x > 0 && currentSwipe.y > -swipeThreshold && currentSwipe.y < swipeThreshold){ 
	            swipeDir = 2;
	        } 

			
			// Reached only when the first touch's drag passed the length check; with two fingers,
			// the pinch result overrides the direction found above.
			if (Input.touchCount == 2)
			{
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);
				// Find the position in the previous frame of each touch.
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				
				// Find the magnitude of the vector (the distance) between the touches in each frame.
				float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
				float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
				
				// Find the difference in the distances between each frame.
				float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

				// A growing distance between frames gives a negative difference and code 5, and a
				// shrinking one gives 6. No change keeps the direction code.
				if (deltaMagnitudeDiff < 0) swipeDir = 5;
				if (deltaMagnitudeDiff > 0) swipeDir = 6;
			}

	}

	/// <summary>
	/// Applies the current code once per frame, so a held gesture keeps turning or zooming. Up and
	/// down tilt the pivot by 1.5 degrees, right and left turn the rotator by rotSpeed, and codes 5
	/// and 6 move camZoom by 0.5 in z.
	/// </summary>
	public virtual void WorkSwipe () { 
		if (swipeDir != 0) {
			switch (swipeDir) {
			case 1:
				if (pivot.localEulerAngles.x > minPivot) {
					pivot.localEulerAngles = new Vector3(pivot.localEulerAngles.x - 1.5F, pivot.localEulerAngles.y, pivot.localEulerAngles.z);
				}
				break;
			case 2:
				rotator.localEulerAngles = new Vector3(rotator.localEulerAngles.x, rotator.localEulerAngles.y + rotSpeed, rotator.localEulerAngles.z);
				break;
			case 3:
				if (pivot.localEulerAngles.x < maxPivot) {
					pivot.localEulerAngles = new Vector3(pivot.localEulerAngles.x + 1.5F, pivot.localEulerAngles.y, pivot.localEulerAngles.z);
				}
				break;
			case 4:
				rotator.localEulerAngles = new Vector3(rotator.localEulerAngles.x, rotator.localEulerAngles.y - rotSpeed, rotator.localEulerAngles.z);
				break;
			case 5:
				if (camZoom.localPosition.z >= maxZoom) {
					camZoom.localPosition = new Vector3(camZoom.localPosition.x, camZoom.localPosition.y, camZoom.localPosition.z + 0.5F);
				}
				break;
			case 6:
				if (camZoom.localPosition.z <= minZoom) {
					camZoom.localPosition = new Vector3(camZoom.localPosition.x, camZoom.localPosition.y, camZoom.localPosition.z - 0.5F);
				}
				break;
			}
		}
		// These clamps run every frame, even with no gesture, holding tilt within [minPivot,
		// maxPivot] and z within [maxZoom, minZoom].
		if (pivot.localEulerAngles.x > maxPivot) {
			pivot.localEulerAngles = new Vector3(maxPivot, pivot.localEulerAngles.y, pivot.localEulerAngles.z);
		}
		if (pivot.localEulerAngles.x < minPivot) {
			pivot.localEulerAngles = new Vector3(minPivot, pivot.localEulerAngles.y, pivot.localEulerAngles.z);
		}
		if (camZoom.localPosition.z > minZoom) {
			camZoom.localPosition = new Vector3(camZoom.localPosition.x, camZoom.localPosition.y, minZoom);
		}
		if (camZoom.localPosition.z < maxZoom) {
			camZoom.localPosition = new Vector3(camZoom.localPosition.x, camZoom.localPosition.y, maxZoom);
		}
	} 
}
