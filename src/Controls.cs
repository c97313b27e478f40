/*
 * Drives one ragdoll fighter from keys chosen in the inspector. Each fixed step resets the chest's
 * and legs' constant-force z to their baselines, then adds walking force while the forward or
 * backward key is held, so walking stops as soon as the keys are released. Holding the primary key
 * pushes both hands toward the opponent's chest a limited number of times, counted in
 * ActionLimiter, which Update clears on key release. Forwards, Backwards and PrimaryAction are
 * public and are also called by GUIControl touch buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class Controls : MonoBehaviour
{
	public Rigidbody Chest;

	public Rigidbody LegsRoot;

	public Balance LegsBalance;

	public Rigidbody Primary;

	public Rigidbody Primary2;

	public Rigidbody OpponentChest;

	public float Strength;

	public float ChestStartingForce;

	public float ActionLimiter;

	public KeyCode ForwardsKey;

	public KeyCode BackwardsKey;

	public KeyCode PrimaryActionKey;

	public KeyCode SecondaryActionKey;

	public Controls()
	{
	}

	public virtual void Start()
	{
		// The chest's z force at start is kept as its baseline, which FixedUpdate restores every
		// step.
		ChestStartingForce = Chest.constantForce.force.z;
	}

	public virtual void FixedUpdate()
	{
		Vector3 chestForce = Chest.constantForce.force;
		Vector3 legsForce;
		// The reset must come before Forwards or Backwards; otherwise their force would persist
		// after the key is let go.
		chestForce.z = ChestStartingForce;
		Chest.constantForce.force = chestForce;
		legsForce = LegsRoot.constantForce.force;
		legsForce.z = 0;
		LegsRoot.constantForce.force = legsForce;
		// The red channel is 1/d² − 1, so it is 0 at distance 1 and grows as the hand nears the
		// chest.
		Debug.DrawLine(Primary.position, Chest.position, new Color((1 / Vector3.Distance(Primary.position, Chest.position) * (1 / Vector3.Distance(Primary.position, Chest.position))) - 1, 0, 1));
		Debug.DrawLine(Primary2.position, Chest.position, new Color((1 / Vector3.Distance(Primary2.position, Chest.position) * (1 / Vector3.Distance(Primary2.position, Chest.position))) - 1, 0, 1));
		// The limiter rises by 0.04 here and 0.04 inside PrimaryAction, 0.08 per held step. From 0
		// that allows 13 pushes before it reaches 1.
		if (Input.GetKey(PrimaryActionKey) && !(ActionLimiter >= 1)) {
			PrimaryAction();
			ActionLimiter += 0.04f;
		}
		if (Input.GetKey(ForwardsKey)) Forwards();
		if (Input.GetKey(BackwardsKey)) Backwards();
	}

	public virtual void Update()
	{
		if (Input.GetKeyUp(PrimaryActionKey)) ActionLimiter = 0;
		if (Input.GetKeyDown(SecondaryActionKey)) SecondaryAction();
	}

	public virtual void Backwards()
	{
		// Walking force is applied only while LegsBalance reports the legs standing.
		if (LegsBalance.IsStanding) {
			Vector3 chestForce = Chest.constantForce.force;
			Vector3 legsForce;
			chestForce.z = -Strength;
			Chest.constantForce.force = chestForce;
			legsForce = LegsRoot.constantForce.force;
			legsForce.z = -Strength;
			LegsRoot.constantForce.force = legsForce;
			// The debug line's length is Strength / 20 along z.
			Debug.DrawLine(Chest.position, new Vector3(Chest.position.x, Chest.position.y, Chest.position.z + (-Strength / 20)), Color.green);
		}
	}

	public virtual void Forwards()
	{
		if (LegsBalance.IsStanding) {
			Vector3 chestForce = Chest.constantForce.force;
			Vector3 legsForce;
			chestForce.z = Strength;
			Chest.constantForce.force = chestForce;
			legsForce = LegsRoot.constantForce.force;
			legsForce.z = Strength;
			LegsRoot.constantForce.force = legsForce;
			Debug.DrawLine(Chest.position, new Vector3(Chest.position.x, Chest.position.y, Chest.position.z + (Strength / 20)), Color.green);
		}
	}

	public virtual void PrimaryAction()
	{
		if (!(ActionLimiter >= 1)) {
			// Both hands are pushed toward the opponent's chest with force 200, each along its own
			// line, and the chest gets the opposite push as recoil.
			Primary.AddForce((OpponentChest.transform.position - Primary.transform.position).normalized * 200);
			Primary2.AddForce((OpponentChest.transform.position - Primary2.transform.position).normalized * 200);
			// The recoil uses only the first hand's direction.
			Chest.AddForce(-(OpponentChest.transform.position - Primary.transform.position).normalized * 200);
			Debug.DrawRay(Primary.position, (OpponentChest.transform.position - Primary.transform.position).normalized * 1, Color.green);
			Debug.DrawRay(Primary2.position, (OpponentChest.transform.position - Primary2.transform.position).normalized * 1, Color.green);
			// A touch button calls only PrimaryAction, adding 0.04 per call, so 25 pushes fit
			// before the limit.
			ActionLimiter += 0.04f;
		}
	}

	public virtual void SecondaryAction()
	{
	}

	public virtual void Main()
	{
	}
}
