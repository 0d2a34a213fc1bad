/*
 * Runs a tile-matching round. Each frame, Update raycasts a tap from the main camera, and TestChip
 * records the first and second tapped objects. The Compare coroutine then checks whether their
 * holders show the same texture. A match hides both chips and lowers chipCount, while a miss plays
 * the fail animation. Mode 0 is a countdown judged in LateUpdate, and mode 1 spends one prizeCount
 * per comparison. The have and comparing fields gate input so that only one pair is compared at a
 * time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

[System.Serializable]
public class Simulation : MonoBehaviour
{
	public bool runTimer;
	public float runtime;
	public float countDownTime;
	public bool boardReady;
	public bool resetBoard;
	public int mode = 0;
	public int prizeCount;
	public int internalTurn;
	public int adTurnTicks;
	public bool testFlip = false;
	public int chipCount;
	public bool cleared;
	public bool spinning;
	public bool testing1 = false;
	public bool testing2 = false;
	public bool comparing;
	public float peekTime;
	public GameObject matchFX;
	public int entType = 0;
	public bool haveSelected;
	public bool cuingReady;
	public GameObject SE;
	public Camera cam;
	
	[HideInInspector]
	public float starttime;
	[HideInInspector]
	public float newTime;
	[HideInInspector]
	public float clickTime;
	public bool doubleclick;
	public string clickTypeString = "no click";
	public string holdString;
	public Vector3 hitPos;
	public GameObject hitObj;
	public GameObject selectedObject;
	public string selectedObjectName;
	public GameObject holdObject;
	public string holdObjectName;
	public RaycastHit hit;
	public Ray ray;
	public float speed = 0.1f;
	public AllScripts AS;	
	public GameObject test1Obj;
	public GameObject test2Obj;

	public Vector3 fingerPos;

	public Holder to1s;
	public Holder to2s;
	public Material tmat1;
	public Material tmat2;
	public bool cueMatch;
	
	public bool timeUp;
	public int have;
	
	public virtual void Start ()
	{
		starttime = Time.timeSinceLevelLoad;
	}

	public virtual void CheckRules ()
	{
	}

	public virtual void Update ()
	{
		clickTime = Time.time - newTime;
		if (AS.appReady) {
			GetTapInfo ();
		}
	}

	public virtual IEnumerator Compare ()
	{
		AS.SaveInternal ();
		// The Holder is found through the tapped object's parent, so each chip and its Holder must
		// share a parent.
		to1s = test1Obj.transform.parent.GetComponentInChildren<Holder> ();
		to2s = test2Obj.transform.parent.GetComponentInChildren<Holder> ();
		tmat1 = ((Renderer)to1s.matSlot.GetComponentInChildren(typeof(Renderer))).material;
		tmat2 = ((Renderer)to2s.matSlot.GetComponentInChildren(typeof(Renderer))).material;
		// A match needs equal main textures on two different holders.
		if ((tmat1.mainTexture == tmat2.mainTexture) && (to1s != to2s)) {
			cueMatch = true;
		}
		// The time-up sound plays only while the prize panel is still showing, so it sounds once
		// when prizeCount first drops to zero or below. The peekTime wait leaves both chips
		// visible.
		if (1 == mode) {
			AS.PD.currentTurns++;
			prizeCount--;
			if (prizeCount <= 0) {
				if (AS.IM.mode1PrizePanel.activeSelf) {
					AS.LS.TimeUpSound ();
				}
				AS.IM.mode1PrizePanel.SetActive (false);
			}
			yield return new WaitForSeconds (peekTime);
		}
		if (0 == mode) {
			yield return new WaitForSeconds (0.1f);
		}
		// FailSpin resets comparing and have itself, and the match branch resets them after its
		// animation wait.
		if (!cueMatch) {
			StartCoroutine (FailSpin ());
		}
		if (cueMatch && !cleared) {
			chipCount -= 2;
			MatchFX ();
			if (1 == mode) {
				yield return new WaitForSeconds (test2Obj.GetComponent<Animation>().clip.length);
			}
			if (0 == mode) {
				yield return new WaitForSeconds (0.1f);
			}
			comparing = false;
			have = 0;
			cueMatch = false;
			to1s.chip.SetActive (false);
			to2s.chip.SetActive (false);
			// For example, with chipCount 6, the first match leaves 4 and the second leaves 2,
			// which marks the board cleared.
			if (2 == chipCount) {
				cleared = true;
				runTimer = false;
				// A prize is awarded only in mode 1 and only if turns remain.
				if ((prizeCount > 0) && (1 == mode)) {
					if (1 == AS.PD.theme) {
						AS.PD.c1prizeNumb++;
						// The fourth prize in theme 1 unlocks theme 2, and only when thUnlocked is
						// still 1, so it fires once. Theme 2 advances thUnlocked to 3 the same
						// way, and theme 3 only counts prizes.
						if ((4 == AS.PD.c1prizeNumb) && (1 == AS.PD.thUnlocked)) {
							AS.PD.thUnlocked = 2;
							AS.IM.c2Req.SetActive (false);
							AS.COLM.SetLocked ();
							AS.IM.SetButtons ();
							AS.IM.newColPop.SetActive (true);
						}
					}
					if (2 == AS.PD.theme) {
						AS.PD.c2prizeNumb++;
						if ((4 == AS.PD.c2prizeNumb) && (2 == AS.PD.thUnlocked)) {
							AS.PD.thUnlocked = 3;
							AS.IM.c3Req.SetActive (false);
							AS.COLM.SetLocked ();
							AS.IM.SetButtons ();
							AS.IM.newColPop.SetActive (true);
						}
					}
					if (3 == AS.PD.theme) {
						AS.PD.c3prizeNumb++;
					}
					AS.COLM.ParsePrize ();
					AS.COLM.SaveColData ();
					AS.IM.mode1PrizePanel.SetActive (false);
					AS.IM.addPop.Play ("addpop");
					AS.LS.CollectSound ();
				}
				AS.COLM.SetLocked ();
				AS.IM.SetButtons ();
				if (0 == mode) {
					// Waiting zero seconds defers the cleared sequence to the next frame.
					yield return new WaitForSeconds (0);
					StartCoroutine (AS.IM.Mode0Cleared ());
				}
				if (1 == mode) {
					yield return new WaitForSeconds (0);
					StartCoroutine (AS.IM.Mode1Cleared ());
				}
				AS.SaveInternal ();
				AS.SaveGameData ();
			}
		}
	}

	public virtual void LateUpdate ()
	{
		if (cleared) {
			runTimer = false;
		}
		if (runTimer) {
			DoTimer ();
		}
		// In mode 0, once runtime is no longer below the countdown, this handles the time-up. The
		// timeUp latch stops it from firing again, and resetBoard suppresses it.
		if ((0 == mode) && !resetBoard && !(runtime < AS.sim.countDownTime) && !timeUp) {
			if (!cleared) {
				runTimer = false;
				AS.IM.timeFail.SetActive (true);
				AS.LS.TimeUpSound ();
				timeUp = true;
				AS.IM.mode0HardReset.SetActive (true);
				AS.PD.m0p0++;
				print ("caaaaa");
				AS.SaveInternal ();
			}
			if (cleared && AS.sim.runTimer) {
				AS.IM.timeWin.SetActive (true);
				AS.LS.Mode0FinSound ();
				runTimer = false;
			}
		}
	}

	public virtual void DoTimer ()
	{
		// Runtime accumulates only on frames where runTimer is set.
		runtime += Time.deltaTime;
	}

	public virtual void MatchFX ()
	{
		AS.LS.MatchSound ();
		// One effect is spawned at each matched chip's position.
		Instantiate (matchFX, to1s.chip.transform.position, transform.rotation);
		Instantiate (matchFX, to2s.chip.transform.position, transform.rotation);
		if (1 == mode) {
			AS.IM.matchPop.Play ("matchPop");
		}
	}

	public virtual IEnumerator TempRestartGame ()
	{
		yield return new WaitForSeconds (3);
		SceneManager.LoadSceneAsync ("Main");
	}

	public virtual IEnumerator FailSpin ()
	{
		AS.LS.FailSound ();
		test1Obj.GetComponent<Animation>().Play ("goback");
		yield return new WaitForSeconds (0.1f);
		test2Obj.GetComponent<Animation>().Play ("goback");
		comparing = false;
		have = 0;
	}

	public virtual IEnumerator UnFrame ()
	{
		// This restores the low frame rate two seconds after it starts, undoing the 60 set when a
		// tap is processed.
		yield return new WaitForSeconds (2);
		Application.targetFrameRate = 24;
	}

	public virtual void TestChip ()
	{
		// The have field counts selected objects. The second selection must differ from the first,
		// and comparing blocks further taps until Compare or FailSpin clears it.
		if (!comparing) {
			if ((have == 1) && !comparing && (hit.transform.gameObject != test1Obj)) {
				test2Obj = hit.transform.gameObject;
				spinning = true;
				StartCoroutine (SpinWait ());
				test2Obj.GetComponent<Animation>().Play ("tapIn");
				have++;
				comparing = true;
				AS.LS.TapSound ();
				StartCoroutine (Compare ());
			}
			if ((have == 0) && !comparing) {
				test1Obj = hit.transform.gameObject;
				spinning = true;
				StartCoroutine (SpinWait ());
				test1Obj.GetComponent<Animation>().Play ("tapIn");
				AS.LS.TapSound ();
				have++;
			}
		}
	}

	public virtual IEnumerator SpinWait ()
	{
		// Spinning clears one second after a tap.
		yield return new WaitForSeconds (1);
		spinning = false;
	}

	public virtual void GetTapInfo ()
	{
		if (Input.GetButtonDown ("Fire1")) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				newTime = Time.time - starttime;
				holdObject = hit.transform.gameObject;
				hitPos = hit.point;
				// Taps are classed against a 0.3-second threshold. A different object after more
				// than 0.3 s is a single click, and the same name within 0.3 s is a double click.
				// At exactly 0.3 s, or a different object within 0.3 s, none of the three cases
				// applies and the previous result stays.
				if (!(clickTime <= 0.3f) && (hit.transform.name != holdString)) {
					clickTypeString = "Single Click";
					doubleclick = false;
					holdString = hit.transform.name;
				}
				if (!(clickTime >= 0.3f) && (hit.transform.name == holdString)) {
					clickTypeString = "Double Click";
					doubleclick = true;
					holdString = hit.transform.name;
				}
				if (!(clickTime <= 0.3f) && (hit.transform.name == holdString)) {
					clickTypeString = "Single Click";
					doubleclick = false;
					holdString = hit.transform.name;
				}
				if (boardReady && (1 == mode) || boardReady && (0 == mode)) {
					// In mode 0 the first accepted tap starts the countdown timer.
					if (0 == mode && !runTimer) {
						runTimer = true;
					}
					if (!cleared) {
						// The frame rate is raised to 60 while a chip is being played.
						Application.targetFrameRate = 60;
						TestChip ();
					}
				}
				if (0 == mode && cleared) {
					runTimer = false;
				}
			}
		}
	}
}
