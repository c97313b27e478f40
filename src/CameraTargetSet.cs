/*
 * Points a MenuSmoothCamera at Target with the given Speed. This happens once after a Timed
 * countdown, or whenever the mouse is released over this object; the click also sets the near clip
 * plane.
 */
using UnityEngine;
using UnityScript;
public class CameraTargetSet : MonoBehaviour // public 
{
	public MenuSmoothCamera MainCamera; // public
	public Transform Target; // public
	public float Speed; // public
	public bool ExtraNear; // public
	public float Timed; // public
	public bool TimedSet; // public

	#region UnityScript
	public virtual void FixedUpdate()
	{
		if(((Timed > 0))) { Timed -= Time.fixedDeltaTime; }
		// Timed must start positive: a Timed of exactly 0 never fires, because the countdown only
		// runs while it is above zero.
		if(((Timed < 0 && !TimedSet))){
			MainCamera.Target = Target;
			MainCamera.Speed = Speed;
			TimedSet = true;
		}
	}
	
	public virtual void OnMouseUp()
	{
		MainCamera.Target = Target;
		MainCamera.Speed = Speed;
		if(((ExtraNear))){ MainCamera.camera.nearClipPlane = 0.02f; }
		else{ MainCamera.camera.nearClipPlane = 0.3f; }
	}
	#endregion
}
