/*
 * Moves this object smoothly each physics tick toward a point derived from the positions of all
 * Targets.
 */
using UnityEngine;
using UnityScript.Lang; using UnityScript;
public class MiddlePosition : MonoBehaviour // public 
{
	public Transform[] Targets; // public
	public Vector3 Position; // public
	public float SmoothTime; // public
	private Vector3 Velocity; // private
	private int Counter; // private

	#region UnityScript
	public MiddlePosition()
	{
		Velocity = Vector3.zero;
	}
	
	public virtual void FixedUpdate()
	{
		while(((Counter < Targets.Length))){
			// Position is never cleared, so it becomes (previous Position + sum of targets)/(count
			// + 1), which settles on the mean. For example, targets at x 0 and 3, starting from 0,
			// give 1, then 1.33, then 1.44, heading toward 1.5.
			Position = Position + Targets[Counter].position;
			Counter++;
		}
		if(((Counter == Targets.Length))){
			Position = Position/(Targets.Length + 1);
			transform.position = Vector3.SmoothDamp(transform.position, Position, ref Velocity, SmoothTime);
			Counter = 0;
		}
	}
	#endregion
}
