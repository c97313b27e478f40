/*
 * Holds this object at its starting local position. When DependOnScale is set, that position is
 * scaled per axis by Parent's local scale. It is applied in LateUpdate, after the Update calls.
 */
using UnityEngine;
using UnityScript;
public class KeepLocalPos : MonoBehaviour // public 
{
	public Transform Parent; // public
	public Vector3 StartingPos; // public
	public bool DependOnScale; // public

	#region UnityScript
	public KeepLocalPos()
	{
		DependOnScale = true;
	}
	
	public virtual void Start()
	{
		StartingPos = transform.localPosition;
		// Falls back to the transform's real parent when none is assigned.
		if(((Parent==null))) { Parent = transform.parent; }
	}
	
	public virtual void LateUpdate()
	{
		// A start of (1, 2, 0) under a parent scale of (2, 1, 1) becomes (2, 2, 0).
		if((DependOnScale)) { transform.localPosition = new Vector3(StartingPos.x*Parent.localScale.x, StartingPos.y*Parent.localScale.y, StartingPos.z*Parent.localScale.z); }
		else{ transform.localPosition = StartingPos; }
	}
	#endregion
}
