/*
 * Releasing the mouse over this object sets the global time scale to TimeScale, which defaults to
 * 1.
 */
using UnityEngine;
using UnityScript;
public class TimeScaleOnMouse : MonoBehaviour // public 
{
	public float TimeScale; // public

	#region UnityScript
	public TimeScaleOnMouse()
	{
		TimeScale = 1;
	}
	
	public virtual void OnMouseUp()
	{
		Time.timeScale = TimeScale;
	}
	#endregion
}
