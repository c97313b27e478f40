/*
 * Sets Bar.Move true while the mouse is held down on this object's collider and false on release.
 */
using UnityEngine;
using UnityScript;
public class BarMoveExternal : MonoBehaviour // public 
{
	public BarMove Bar; // public

	#region UnityScript
	public virtual void OnMouseDown()
	{
		Bar.Move = true;
	}
	
	public virtual void OnMouseUp()
	{
		Bar.Move = false;
	}
	#endregion
}
