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
			// When Timed, replay starts automatically after TimeOut seconds.
			if(((TimeOut <= 0))) { Play = true; }
		}
	}
	#endregion
}
