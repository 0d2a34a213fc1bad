/*
 * Bootstraps the game and persists its player data through PlayerPrefs. Start caps the frame rate
 * and calls Starting, which wipes saves when resetAll is set, otherwise loads the saved player or
 * creates a default one, then sets up chips, buttons and the banner ad. The sibling managers (PD,
 * sim, IAP, CM, COLM, IM, aman) are wired in the inspector and only read or written here. The same
 * keys must be used by LoadGameData, SaveGameData and SaveInternal. Each frame Update records
 * device orientation, and the O key saves a screenshot.
 */
using UnityEngine;
using System.Collections;
using System.IO;

[System.Serializable]
public class AllScripts : MonoBehaviour 
{	
	/// <summary>
	/// When set, Starting deletes every saved key, shows resetWarn and skips the normal path, so
	/// appReady stays false.
	/// </summary>
	public bool resetAll;
	public int points;
	public int loadedBest;
	public int miss;
	public int mainAdPlays;
	public GameObject resetWarn;
	/// <summary>
	/// Set to true only at the end of the normal path in Starting.
	/// </summary>
	public bool appReady;
	
	[Range(0.0f, 1.0f)] //this will create a nice Range slider on the inspector
	public float someRangee;
	public float multiplier;
	/// <summary>
	/// Filled by CamInfo from the camera rig's parent objects.
	/// </summary>
	public float 
	camZoom, 
	camPivot, 
	camRot, 
	camHeight, 
	camX, 
	camZ;
	
	
	public GameObject camRig;
	public GameObject cZoomGO, cPivotGO, cRotGO; // these are the parent GOs for pivot cam to use instead of actual cam
	
	public PlayerData PD;
	public Simulation sim;
	public InterfaceManager IM;
	public LocalSounds LS;
	public ChipManager CM;
	public CollectionManager COLM;
	public IAPdata IAP;
	
	/// <summary>
	/// orient is 1 to 4 and oMode is 1 for portrait or 0 for landscape; both are set by DeviceOr.
	/// </summary>
	public int orient;
	public int oMode;
	
	public AudioListener listener;
	public GameObject core, uicore;
	
	public AdManager aman;
	public Texture2D tex;

	
	public virtual void Awake()
	{
	}
	
	public virtual void Start () 
	{	
		// Frame rate is capped at 24 before any data is loaded.
		Application.targetFrameRate = 24;
		Starting();
	}

	public virtual void UserWait()
	{
		
	}

	public virtual void Starting()
	{
        if (Application.isPlaying)
        {
            if (resetAll)
            {
                PlayerPrefs.DeleteAll();
                resetWarn.SetActive(true);
            }

            // PD.playerName starts as "init" before anything is loaded. Any other value triggers a
            // load, and a missing saved name reads back as an empty string, which the check below
            // turns into a new player.
            if (!resetAll)
                if (PD.playerName != "init")
                    LoadGameData();

            if (!resetAll)
            	if (PD.playerName == "init")                    
            	{           		
               		print("force init new player");
               		InitNewPlayer();
            	}

            // After InitNewPlayer the name is "TESTPLAYER", so the next block loads that freshly
            // saved data. With resetAll set, this check can still create and save a new player
            // right after the wipe.
            if (PD.playerName == "init" || PD.playerName == string.Empty || PD.playerName == null)
                InitNewPlayer();

            if (PD.playerName != "init" && PD.playerName != string.Empty && PD.playerName != null && !resetAll)
            {
                LoadGameData();
                CM.SetUp();
                IM.SetButtons();
                if (IAP.IAPremoveAds == 0)
                    aman.RequestBanner();
                appReady = true;
            }
        }

	}

	public virtual void InitNewPlayer()
	{	
		print("init new player");
		IAP.IAPremoveAds = 0;
    	PD.theme = 1;
		PD.totalWon = 0;
		PD.bestTurns = 0;
		PD.bestTime = 0;
		PD.m0bestTime = 0;
		PD.thUnlocked = 1;
		PD.playerName = "TESTPLAYER";
		// Starting internalTurn at adTurnTicks gives a full countdown before the first ad.
		sim.internalTurn = sim.adTurnTicks;
		IAP.PurchaseHandler.RestorePurchases();
		SaveGameData();
	}

	public virtual void Update () 
	{
		
		DeviceOr();

        if (Input.GetKeyDown(KeyCode.O))
        	StartCoroutine(UploadPNG());
	}
    
    public virtual void CountAdPlays()
    {
        // Only counts when ads are not removed. With adTurnTicks = 3, internalTurn goes 3, 2, 1,
        // 0, -1. At -1 it is reset to 3 and PopAd starts, so an ad comes every fourth call. The
        // value is saved after each step.
        if (IAP.IAPremoveAds == 0)
        {
            sim.internalTurn-=1;
            SaveInternal();
            
            if (sim.internalTurn <= -1) 
            {   		
                sim.internalTurn = sim.adTurnTicks;
                SaveInternal();
                StartCoroutine(PopAd());
            }   
        }
    }

	public virtual IEnumerator PopAd()
	{
		// Yields a zero-second wait and then ends.
		yield return new WaitForSeconds(0);
	}

	public virtual void CamInfo()
	{	
		camZoom = cZoomGO.transform.localPosition.z;
		camPivot = cPivotGO.transform.localEulerAngles.x;
		camRot = cRotGO.transform.localEulerAngles.y;
		camHeight = cRotGO.transform.localPosition.y;
		camX = camRig.transform.localPosition.x;
		camZ = camRig.transform.localPosition.z;
	}

	public virtual void SavePlayer()
    {
    }

	/// <summary>
	/// InitNewPlayer already saves, so data is written twice. Both LoadScene calls use single mode,
	/// so the "Main" request replaces "blank".
	/// </summary>
	public virtual void ResetGameData()
	{
		PlayerPrefs.DeleteAll();
		InitNewPlayer();
		SaveGameData();
		UnityEngine.SceneManagement.SceneManager.LoadScene("blank");
		UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
		Destroy(core);
		Destroy(uicore);
		print("resetGD");
	}

	public virtual void LoadIAPData()
    {
        // GetInt returns 0 for a missing key, so ads stay enabled until 1 is stored.
        IAP.IAPremoveAds = PlayerPrefs.GetInt("IAPremoveAds");
        if (IAP.IAPremoveAds == 1)
        {
            IM.adCounter.SetActive(false);
            IAP.buyBut.SetActive(false);
        }
    }

	public virtual void LoadGameData()
	{	LoadIAPData();
		// Missing keys read back as 0 or an empty string. The c1/c2/c3 prize numbers are written
		// only by SaveInternal, while totalWon, bestTurns, m0bestTime and the name are written
		// only by SaveGameData.
		PD.playerName = PlayerPrefs.GetString("PD.playerName");
		sim.internalTurn = PlayerPrefs.GetInt("internalTurn");
		PD.sound = PlayerPrefs.GetInt("sound"); 
		PD.thUnlocked = PlayerPrefs.GetInt("thUnlocked");
		PD.theme = PlayerPrefs.GetInt("theme"); 
		PD.m0p0 = PlayerPrefs.GetInt("m0p0"); 
		PD.m0p1 = PlayerPrefs.GetInt("m0p1"); 
		PD.m0p2 = PlayerPrefs.GetInt("m0p2"); 
		PD.m0p3 = PlayerPrefs.GetInt("m0p3"); 
		PD.c1prizeNumb = PlayerPrefs.GetInt("c1prizeNumb");
		PD.c2prizeNumb = PlayerPrefs.GetInt("c2prizeNumb");
		PD.c3prizeNumb = PlayerPrefs.GetInt("c3prizeNumb");
		PD.totalWon = PlayerPrefs.GetInt("totalWon");	
		PD.bestTurns = PlayerPrefs.GetInt("bestTurns");
		PD.m0bestTime = PlayerPrefs.GetFloat("m0bestTime");
		print("loaded game data");
		COLM.LoadColData();
		COLM.SetLocked();
		IM.SetSoundButt();

	}

	/// <summary>
	/// Lighter save run on every CountAdPlays call. It leaves out the name, totalWon and best
	/// scores.
	/// </summary>
	public virtual void SaveInternal()
	{	
		PlayerPrefs.SetInt("IAPremoveAds", IAP.IAPremoveAds);
		PlayerPrefs.SetInt("internalTurn", sim.internalTurn);
		PlayerPrefs.SetInt("c1prizeNumb", PD.c1prizeNumb);
		PlayerPrefs.SetInt("c2prizeNumb", PD.c2prizeNumb);
		PlayerPrefs.SetInt("c3prizeNumb", PD.c3prizeNumb);
		PlayerPrefs.SetInt("sound", PD.sound);
		PlayerPrefs.SetInt("m0p0", PD.m0p0);
		PlayerPrefs.SetInt("m0p1", PD.m0p1);
		PlayerPrefs.SetInt("m0p2", PD.m0p2);
		PlayerPrefs.SetInt("m0p3", PD.m0p3);
		PlayerPrefs.SetInt("thUnlocked", PD.thUnlocked);
		PlayerPrefs.SetInt("theme", PD.theme);	
	}

	public virtual void SaveGameData()
	{
		PlayerPrefs.SetInt("IAPremoveAds", IAP.IAPremoveAds);	
	    PlayerPrefs.SetInt("internalTurn", sim.internalTurn);		
		PlayerPrefs.SetInt("sound", PD.sound);
		PlayerPrefs.SetInt("theme", PD.theme);	
		PlayerPrefs.SetInt("thUnlocked", PD.thUnlocked);
		PlayerPrefs.SetInt("totalWon", PD.totalWon);
		PlayerPrefs.SetInt("bestTurns", PD.bestTurns);
		PlayerPrefs.SetFloat("m0bestTime", PD.m0bestTime);
		PlayerPrefs.SetInt("m0p0", PD.m0p0);
		PlayerPrefs.SetInt("m0p1", PD.m0p1);
		PlayerPrefs.SetInt("m0p2", PD.m0p2);
		PlayerPrefs.SetInt("m0p3", PD.m0p3);
		PlayerPrefs.SetString("PD.playerName", PD.playerName);
        print("saved game data");
	}

    public virtual void DeviceOr()
    {
    	// FaceUp, FaceDown and Unknown match no branch, so the last recognised orientation is
    	// kept.
    	DeviceOrientation devOri = Input.deviceOrientation;
	
		if (devOri == DeviceOrientation.Portrait)
			{
				orient = 1;
				oMode = 1;
			}
		else if (devOri == DeviceOrientation.PortraitUpsideDown)
			{
				orient = 3;
				oMode = 1;
			}
		else if (devOri == DeviceOrientation.LandscapeRight)
			{
				orient = 2;
				oMode = 0;
			}
		else if (devOri == DeviceOrientation.LandscapeLeft)
			{
				orient = 4;
				oMode = 0;
			}			
    }


    public virtual IEnumerator UploadPNG()
    {
        // Waiting for end of frame lets rendering finish before ReadPixels copies the screen.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        // Encode texture into PNG
        byte[] bytes = tex.EncodeToPNG();
        Destroy(tex);

        string lab = string.Empty;
        // The name gets the prefix "Game" while the board is ready. For example, a height of 1334
        // gives "GameScreen_X3.png", written one folder above Application.dataPath. Heights not
        // listed write no file.
        if (sim.boardReady)
        	lab = "Game";

			if (Screen.height == 960)
				File.WriteAllBytes(Application.dataPath + "/../" + lab + "Screen_X1.png", bytes);
			if (Screen.height == 1136)
				File.WriteAllBytes(Application.dataPath + "/../" + lab + "Screen_X2.png", bytes);
			if (Screen.height == 1334)
				File.WriteAllBytes(Application.dataPath + "/../" + lab + "Screen_X3.png", bytes);  
			if (Screen.height == 2208)
				File.WriteAllBytes(Application.dataPath + "/../" + lab + "Screen_X4.png", bytes);   
			if (Screen.height == 1024)
				File.WriteAllBytes(Application.dataPath + "/../" + lab + "Screen_X5a.png", bytes); 
			if (Screen.height == 2048)
				File.WriteAllBytes(Application.dataPath + "/../" + lab + "Screen_X5b.png", bytes);      //2048
			if (Screen.height == 2732)
				File.WriteAllBytes(Application.dataPath + "/../" + lab + "Screen_X6.png", bytes);   
    }


    public virtual void Main() 
    {}
}
