/*
 * Plays an impact sound when a falling rigidbody lands, with volume and pitch rising with its
 * downward relative speed.
 */
using UnityEngine;
using UnityScript;
public class FloorHit : MonoBehaviour // public 
{

	#region UnityScript
	public virtual void OnCollisionEnter(Collision other)
	{
		if(((other.rigidbody!=null))){
			if(((other.rigidbody.velocity.y < 0))){
				audio.volume = -other.relativeVelocity.y;
				// A relative velocity y of -5 gives a pitch of 5/5 + 0.2 = 1.2.
				audio.pitch = -other.relativeVelocity.y/5 + 0.2f;
				audio.Play();
			}
		}
	}
	#endregion
}
