/*
 * Waits two seconds after Start and then loads the scene named Main asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

[System.Serializable]
public class splash : MonoBehaviour
{
	public virtual void Start ()
	{
		StartCoroutine (LoadCount ());
	}

	public virtual IEnumerator LoadCount ()
	{
		yield return new WaitForSeconds (2);
		SceneManager.LoadSceneAsync ("Main");
	}


}
