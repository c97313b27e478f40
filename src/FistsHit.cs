/*
 * Applies fist collisions to an opponent. Contacts with a layer-8 object tagged for OpponentID
 * lower OpponentHealth, play a hit sound and spawn blood, each above its own force threshold.
 */
using UnityEngine;
using Boo.Lang.Runtime; using UnityScript.Lang;
using UnityScript;
public class FistsHit : MonoBehaviour // public 
{
	public GameManager Manager; // public
	public PlayerHealth OpponentHealth; // public
	public int OpponentID; // public
	public GameObject BloodPrefab; // public

	#region UnityScript
	public virtual void OnCollisionEnter(Collision other)
	{
		// OpponentID 2 matches the tag "Player2".
		if((((other.gameObject.layer == 8) && (other.transform.tag == RuntimeServices.op_Addition("Player", OpponentID.ToString("0")))))){
			// A force of 20 costs 20/5 = 4 health.
			if(((other.impactForceSum.magnitude > 5))) { OpponentHealth.Health = OpponentHealth.Health - other.impactForceSum.magnitude/5; }
			if(((other.impactForceSum.magnitude > 10) && !Manager.Set)){
				// A force of 20 sets volume 1. The sound is skipped while Manager.Set is true.
				audio.volume = other.impactForceSum.magnitude/20;
				audio.Play();
			}
			if(((other.impactForceSum.magnitude > 12))){
				// A force of 24 with the default BloodAmount of 50 gives 24/20*5 = 6. This changes
				// the prefab itself before cloning it.
				BloodPrefab.particleEmitter.maxEmission = (other.impactForceSum.magnitude/20)*(PlayerPrefs.GetFloat("BloodAmount", 50)/10);
				Object.Instantiate(BloodPrefab, other.contacts[0].point, Quaternion.identity);
			}
		}
	}
	#endregion
}
