/*
 * Holds the player's name, settings, per-theme prize counts, best and current turns and times, and
 * mode 0 counters as public fields for other scripts to read and change. It has no logic of its
 * own.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData : MonoBehaviour
{
	public string playerName;
	public int sound;
	public int theme;
	public int c1prizeNumb;
	public int c2prizeNumb;
	public int c3prizeNumb;
	public int totalWon;
	public int bestTurns;
	public float bestTime;
	public int currentTurns;
	public float currentTime;
	public int thUnlocked;
	public float m0bestTime;
	public int m0p0;
	public int m0p1;
	public int m0p2;
	public int m0p3;
	
	public AllScripts AS;
	
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}


}
