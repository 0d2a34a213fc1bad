/*
 * Plays the game's sound effects. Each public method fetches the AudioSource on its own GameObject
 * field, which is assigned in the Inspector, and starts it, so every sound lives on a separate
 * object. Calling a method again while its clip is still playing restarts that clip.
 */
using UnityEngine;

[System.Serializable]
public class LocalSounds : MonoBehaviour
{
	public GameObject menuClick;
	public GameObject blip;
	public GameObject badDrop1;
	public GameObject badDrop2;
	public GameObject tap;
	public GameObject fail;
	public GameObject match;
	public GameObject collect;
	public GameObject timeUp;
	public GameObject mode0fin;
	
	public AllScripts AS;

	public virtual void Awake ()
	{
	}

	public virtual void MenuClick ()
	{
		// GetComponent runs on every call, so the object needs an AudioSource attached before the
		// first call.
		menuClick.GetComponent<AudioSource> ().Play ();
	}

	public virtual void BadDrop1 ()
	{
		badDrop1.GetComponent<AudioSource> ().Play ();
	}

	public virtual void BadDrop2 ()
	{
		badDrop2.GetComponent<AudioSource> ().Play ();
	}

	public virtual void TapSound ()
	{
		tap.GetComponent<AudioSource> ().Play ();
	}

	public virtual void FailSound ()
	{
		fail.GetComponent<AudioSource> ().Play ();
	}

	public virtual void Failmode0Sound ()
	{
	}

	public virtual void Mode0FinSound ()
	{
		mode0fin.GetComponent<AudioSource> ().Play ();
	}

	public virtual void TimeUpSound ()
	{
		timeUp.GetComponent<AudioSource> ().Play ();
	}

	public virtual void CollectSound ()
	{
		collect.GetComponent<AudioSource> ().Play ();
	}

	public virtual void MatchSound ()
	{
		match.GetComponent<AudioSource> ().Play ();
	}


}
