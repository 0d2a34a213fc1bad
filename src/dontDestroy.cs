/*
 * Keeps the object it is attached to alive across scene loads, marked in Awake.
 */
using UnityEngine;

[System.Serializable]
public class dontDestroy : MonoBehaviour
{
	public virtual void Awake ()
	{
		Object.DontDestroyOnLoad (transform.gameObject);
	}


}
