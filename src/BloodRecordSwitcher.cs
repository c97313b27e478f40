using UnityEngine;
using UnityScript;
public class BloodRecordSwitcher : MonoBehaviour // public 
{
	public bool Play; // public
	public bool Timed; // public
	public float TimeOut; // public

	#region UnityScript
	public virtual void OnMouseDown()
	{
		Play = !Play;
	}
	
	public virtual void FixedUpdate()
	{
		if(((Timed))){
			TimeOut -= Time.fixedDeltaTime;
			// When Timed, replay starts automatically once after TimeOut seconds; a click can still
			// stop it.
			if(((TimeOut <= 0))) { Play = true; Timed = false; }
		}
	}
	#endregion
}
