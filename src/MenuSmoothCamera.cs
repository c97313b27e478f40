/*
 * Eases the camera each physics tick toward Target's position and rotation, and toward FOV when
 * FOV is nonzero, at a rate set by Speed.
 */
using UnityEngine;
using UnityScript;
public class MenuSmoothCamera : MonoBehaviour // public 
{
	public Transform Target; // public
	public float Speed; // public
	public float FOV; // public
	public Vector3 velocity; // public
	public float mvelocity; // public

	#region UnityScript
	public MenuSmoothCamera()
	{
		velocity = Vector3.zero;
	}
	
	public virtual void FixedUpdate()
	{
		// The smooth time is 5/Speed, so Speed 10 gives 0.5 s.
		transform.position = Vector3.SmoothDamp(transform.position,Target.position, ref velocity, 5/Speed);
		// At Speed 10, this covers 10% of the remaining rotation per tick.
		transform.rotation = Quaternion.Slerp(transform.rotation,Target.rotation,Speed*0.01f);
		if(((camera && FOV != 0))) { camera.fov = Mathf.SmoothDamp(camera.fov, FOV, ref mvelocity, 5/Speed); }
	}
	#endregion
}
