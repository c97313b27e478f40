/*
 * Each fixed step copies the saved setting (default 15) into the hinge joint's break force and
 * torque, so changes apply mid-game.
 */
using System;

[Serializable]
public class DismembermentTreshold : UnityEngine.MonoBehaviour
{
	public DismembermentTreshold()
	{
	}

	public virtual void FixedUpdate()
	{
		if (hingeJoint) {
			hingeJoint.breakForce = UnityEngine.PlayerPrefs.GetFloat("DismembermentTreshold", 15f);
			hingeJoint.breakTorque = UnityEngine.PlayerPrefs.GetFloat("DismembermentTreshold", 15f);
		}
	}

	public virtual void Main()
	{
	}
}
