/*
 * Eases the object's x and y toward the device acceleration scaled by xmult and ymult, using
 * SmoothDamp over smoothTime.
 */
using UnityEngine;

[System.Serializable]
public class accel : MonoBehaviour
{
	public float smoothTime = 0.3f;
	
	/// <summary>
	/// SmoothDamp needs velocity state carried between frames, so each axis keeps its own.
	/// </summary>
	private float xVelocity = 0.0f;
	private float yVelocity = 0.0f;
	
	public float xmult;
	public float ymult;
	
	
	public virtual void Update ()
	{
		Vector3 position = transform.position;
		position.x = Mathf.SmoothDamp (transform.position.x, Input.acceleration.x * xmult, ref xVelocity, smoothTime);
		transform.position = position;
		position = transform.position;
		position.y = Mathf.SmoothDamp (transform.position.y, Input.acceleration.y * ymult, ref yVelocity, smoothTime);
		transform.position = position;
	}


}
