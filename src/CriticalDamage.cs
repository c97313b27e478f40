/*
 * Reacts once when this object has lost its HingeJoint. The Legs stop holding, and the damage
 * Message plays its sound at a random pitch. WinMessage is hidden, and after one second a
 * coroutine swaps the two back.
 */
using UnityEngine;
using System.Collections;
using UnityScript;
public class CriticalDamage : MonoBehaviour // public 
{
	public Balance Legs; // public
	public GameObject Message; // public
	public GameObject WinMessage; // public
	public bool Damaged; // public

	#region UnityScript
	public virtual void FixedUpdate()
	{
		// Damaged latches, so this runs only on the first tick without a joint.
		if(((!Damaged && !GetComponent<HingeJoint>()))){
			Legs.IsHolding = false;
			Message.SetActive(true);
			Message.audio.pitch = Random.Range(0.7f,1.3f);
			Message.audio.Play();
			WinMessage.SetActive(false);
			StartCoroutine(DestroyMessage());
			Damaged = true;
		}
	}
	
	public virtual IEnumerator DestroyMessage()
	{
		yield return new WaitForSeconds(1);
		Message.SetActive(false);
		WinMessage.SetActive(true);
	}
	#endregion
}
