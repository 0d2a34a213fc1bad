/*
 * Waits killTime seconds after the component starts, then destroys the GameObject it is attached
 * to.
 */
using System;
using UnityEngine;

[Serializable]
public partial class DestroyObject : MonoBehaviour {
    public float killTime;
	
	
	
    public  DestroyObject()
    {
    }
	
    /// <summary>
    /// Unity runs an IEnumerator-returning Start as a coroutine, so the wait does not block other
    /// updates.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(killTime);
        UnityEngine.Object.Destroy(gameObject);
    }
	
    public virtual void  Update()
    {
    }
	
    public virtual void  Main()
    {
    }
}
