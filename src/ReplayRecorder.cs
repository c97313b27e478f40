/*
 * Records this transform's position and rotation and replays them. While Switcher is off, a pose
 * is pushed every third tick. While it is on, a half-step index walks the arrays and lerps the
 * transform 20% toward each stored pose, looping at the end. KinemateRigidbody makes the rigidbody
 * kinematic during replay, and non-kinematic again at the next recorded pose.
 */
using UnityEngine;
using UnityScript.Lang; using UnityScript;
public class ReplayRecorder : MonoBehaviour // public 
{
	public RecordEnum Act; // public
	public Array RecordedPositions; // public
	public Array RecordedRotations; // public
	public bool KinemateRigidbody; // public
	public bool PlayPosition; // public
	public bool PlayRotation; // public
	public float RecordCounter; // public
	public float ArrayCounter; // public
	public ReplaySwitcher Switcher; // public
	private Vector3 velocity; // private

	#region UnityScript
	public ReplayRecorder()
	{
		RecordedPositions = new Array();
		RecordedRotations = new Array();
		PlayPosition = true;
		PlayRotation = true;
		velocity = Vector3.zero;
	}
	
	public virtual void FixedUpdate()
	{
		Act = Switcher.Play ? RecordEnum.Play : RecordEnum.Record;
		if(((Act == RecordEnum.Record))){
			RecordCounter += 0.5f;
			if(((RecordCounter > 1))){
				// Positions and rotations are pushed together, so one index reads both.
				RecordedPositions.Push(transform.position);
				RecordedRotations.Push(transform.rotation);
				RecordCounter = 0;
				if((KinemateRigidbody)) { rigidbody.isKinematic = false; }
			}
		}
		// Only the position count is checked; the rotations share its length.
		if(((Act == RecordEnum.Play))) { if(((ArrayCounter + 1 < RecordedPositions.length))){
			// Each pose is read for two ticks, so 30 poses replay in 60 ticks after taking 90 to
			// record.
			ArrayCounter += 0.5f;
			if((PlayPosition)) { transform.position = Vector3.Lerp(transform.position, (Vector3)RecordedPositions[(int)ArrayCounter], 0.2f); }
			if((PlayRotation)) { transform.rotation = Quaternion.Lerp(transform.rotation, (Quaternion)RecordedRotations[(int)ArrayCounter], 0.2f); }
			if((KinemateRigidbody)) { rigidbody.isKinematic = true; }
		} else{ ArrayCounter = 0; } }
	}
	#endregion
}
