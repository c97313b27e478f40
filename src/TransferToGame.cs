/*
 * A click on this object sets a flag. From then on, each physics tick disables MainCamera's
 * MenuSmoothCamera, eases MainCamera to CamTransform and narrows its view to 20. Once the camera
 * is within 0.1 of the target, LoadingText is shown and SceneName is loaded.
 */
using UnityEngine;
using UnityScript;
public class TransferToGame : MonoBehaviour // public 
{
	public Camera MainCamera; // public
	public Transform CamTransform; // public
	public GameObject LoadingText; // public
	public float SmoothTime; // public
	public string SceneName; // public
	private float mathfvelocity; // private
	private Vector3 vectorvelocity; // private
	private bool Transfer; // private

	#region UnityScript
	public TransferToGame()
	{
		vectorvelocity = Vector3.zero;
	}
	
	public virtual void FixedUpdate()
	{
		if(((Transfer))){
			((MenuSmoothCamera)MainCamera.GetComponent(typeof(MenuSmoothCamera))).enabled = false;
			MainCamera.fov = Mathf.SmoothDamp(MainCamera.fov, 20, ref mathfvelocity, SmoothTime);
			MainCamera.transform.position = Vector3.SmoothDamp(MainCamera.transform.position, CamTransform.position, ref vectorvelocity, SmoothTime);
			// The slerp factor is SmoothTime/100, so a SmoothTime of 5 turns 5% of the remaining
			// angle per tick.
			MainCamera.transform.rotation = Quaternion.Slerp(MainCamera.transform.rotation,CamTransform.rotation, SmoothTime/100);
			// SmoothDamp slows near the end, so this threshold sets how soon the scene loads.
			if(((Vector3.Distance(MainCamera.transform.position, CamTransform.position) < 0.1f))){
				LoadingText.SetActive(true);
				Application.LoadLevel(SceneName);
			}
		}
	}
	
	public virtual void OnMouseUp()
	{
		// This only sets the flag; the motion runs in FixedUpdate.
		Transfer = true;
	}
	#endregion
}
