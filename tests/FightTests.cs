/*
 * Tests the balance, AI and hit scripts on fighters and objects built by the test base, moving
 * bodies by hand and sending collisions as OnCollisionEnter messages instead of simulating them.
 * Balance is checked for its standing torque, for clearing and restoring forces and constraints
 * across a jump, and for the fall that ends a bout. AI is checked for walking in, backing off and
 * punching by distance. The hit scripts are checked for damage, sound, blood and colour against
 * impact force.
 */
using UnityEngine;
using Xunit;

public class BalanceTests : SceneTest
{
	[Fact]
	public void StandingFighterIsTurnedBackOverItsFeet()
	{
		Ground();
		Fighter f = new Fighter(0, 40, Make("Opponent").AddComponent<Rigidbody>());
		f.Balance.Sensitivity = 2;
		f.Chest.transform.position = new Vector3(0, 1.4f, 0.5f);
		Host.Frame();
		Assert.True(f.Balance.IsStanding);
		// With the chest 0.5 ahead of the feet and Sensitivity 2, the torque is 1, which fits the
		// offset times the sensitivity.
		Assert.Equal(1, f.Balance.Controller.relativeTorque.x, 4);
	}

	[Fact]
	public void LeavingTheGroundClearsForcesAndLandingRestoresThemInOrder()
	{
		Ground();
		Fighter f = new Fighter(0, 40, Make("Opponent").AddComponent<Rigidbody>());
		// Controls are off so that no input rewrites the forces under test.
		f.Controls.enabled = false;
		f.LegsForce.force = new Vector3(0, 0, 7);
		f.Balance.Fixed[0].constraints = (RigidbodyConstraints)112;
		// Two different constraint values let the restore be checked body by body.
		f.Balance.Fixed[1].constraints = (RigidbodyConstraints)2;
		f.Legs.transform.position = new Vector3(0, 5, 0);
		f.Chest.transform.position = new Vector3(0, 6, 0);
		Host.Frame(2);
		Assert.True(f.Balance.IsFlying);
		Assert.Equal(Vector3.zero, f.ChestForce.force);
		Assert.Equal(Vector3.zero, f.LegsForce.force);
		Assert.Equal(RigidbodyConstraints.None, f.Balance.Fixed[0].constraints);
		Assert.Equal(RigidbodyConstraints.None, f.Balance.Fixed[1].constraints);
		f.Legs.transform.position = new Vector3(0, 0.4f, 0);
		f.Chest.transform.position = new Vector3(0, 1.4f, 0);
		Host.Frame();
		Assert.False(f.Balance.IsFlying);
		// ChestForce comes back as (0, 5, 2) although the test never set it, while LegsForce comes
		// back to the 7 it held before lift-off.
		Assert.Equal(new Vector3(0, 5, 2), f.ChestForce.force);
		Assert.Equal(new Vector3(0, 0, 7), f.LegsForce.force);
		Assert.Equal((RigidbodyConstraints)112, f.Balance.Fixed[0].constraints);
		Assert.Equal((RigidbodyConstraints)2, f.Balance.Fixed[1].constraints);
	}

	/// <summary>
	/// With Manager.Set true, health is expected to stay at 100 through the fall; with it false,
	/// health drops to 0.
	/// </summary>
	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 100)]
	public void ChestFarOutEndsHoldingAndTheFighter(bool resultSet, float health)
	{
		Ground();
		Fighter f = new Fighter(0, 40, Make("Opponent").AddComponent<Rigidbody>());
		HingeJoint joint = f.Chest.AddComponent<HingeJoint>();
		f.Balance.Jointed = new[] { joint };
		f.Balance.Manager = Make("Manager").AddComponent<GameManager>();
		f.Balance.Manager.Set = resultSet;
		f.Balance.Health = Make("Health").AddComponent<PlayerHealth>();
		f.Balance.Health.enabled = false;
		// The chest is moved 2.5 ahead of the legs, which is expected to end holding within two
		// frames.
		f.Chest.transform.position = new Vector3(0, 1.4f, 2.5f);
		Host.Frame(2);
		Assert.False(f.Balance.IsHolding);
		Assert.Equal(0, f.ChestForce.relativeTorque.x);
		// The joint listed in Jointed is destroyed, and a destroyed object compares false.
		Assert.False(joint);
		Assert.False(f.Legs.activeInHierarchy);
		Assert.False(f.Controls.enabled);
		Assert.Equal(health, f.Balance.Health.Health);
	}
}

public class AITests : SceneTest
{
	[Fact]
	public void AIWalksInThenBacksOffAndPunchesWithinReach()
	{
		Ground();
		GameObject opponent = Make("Opponent", 0, 1.4f, 5);
		Fighter f = new Fighter(0, 40, opponent.AddComponent<Rigidbody>());
		AI ai = f.Chest.AddComponent<AI>();
		ai.Control = f.Controls;
		ai.Hand = f.Fist1.transform;
		ai.Hand2 = f.Fist2.transform;
		ai.Chest = f.Chest.transform;
		ai.OpponentChest = opponent.transform;
		ai.HoldingDistance = 3;
		Host.Frame();
		// With the opponent at z 5, beyond the HoldingDistance of 3, the AI walks in at the full
		// force of 40.
		Assert.Equal(40, f.ChestForce.force.z);

		// Inside the holding distance, with both fists more than 1.5 from the chest: no punch.
		opponent.transform.position = new Vector3(0, 1.4f, 2);
		Host.Frame(30);
		Assert.Equal(-40, f.ChestForce.force.z);
		// After thirty frames without a punch, HitCycle is expected above 1; the punch at closer
		// range brings it below 0.5 within 25 frames.
		Assert.True(ai.HitCycle > 1);
		Assert.Equal(Vector3.zero, f.Controls.Primary.velocity);

		opponent.transform.position = new Vector3(0, 1.4f, 1);
		Host.Frame();
		// At a distance of 1, the fist's velocity turns toward the opponent along +z.
		Assert.True(f.Controls.Primary.velocity.z > 0);
		Host.Frame(25);
		Assert.True(ai.HitCycle < 0.5f);
		Assert.True(f.Controls.ActionLimiter < 0.5f);
	}
}

public class HitTests : SceneTest
{
	private FistsHit Fist(out PlayerHealth health)
	{
		// Blood() is expected to find only the spilled copies, not this prefab.
		GameObject blood = Host.Prefab(new GameObject("Blood"));
		blood.AddComponent<ParticleEmitter>();
		FistsHit fist = Make("Fist").AddComponent<FistsHit>();
		fist.gameObject.AddComponent<AudioSource>();
		fist.Manager = Make("Manager").AddComponent<GameManager>();
		fist.OpponentHealth = health = Make("Health").AddComponent<PlayerHealth>();
		health.enabled = false;
		// OpponentID 2 goes with the Player2 tag on layer 8, which the tests treat as the
		// opponent.
		fist.OpponentID = 2;
		fist.BloodPrefab = blood;
		return fist;
	}

	private static void Hit(GameObject fist, GameObject target, float force)
	{
		fist.SendMessage("OnCollisionEnter", new Collision {
			gameObject = target,
			impactForceSum = new Vector3(0, 0, force),
			contacts = new[] { new ContactPoint { point = new Vector3(1, 2, 3) } },
		});
	}

	private static ParticleEmitter[] Blood()
	{
		return (ParticleEmitter[])Object.FindObjectsOfType(typeof(ParticleEmitter));
	}

	[Fact]
	public void FistHitTakesHealthPlaysTheSoundAndSpillsBlood()
	{
		PlayerHealth health;
		FistsHit fist = Fist(out health);
		GameObject chest = new GameObject("Chest") { layer = 8, tag = "Player2" };
		Hit(fist.gameObject, chest, 4);
		Assert.Equal(100, health.Health);
		Hit(fist.gameObject, chest, 10);
		Assert.Equal(98, health.Health, 3);
		Assert.False(fist.audio.isPlaying);
		Hit(fist.gameObject, chest, 12);
		// The sound starts at a force of 12 but not at 10, and its volume of 0.6 fits force / 20.
		Assert.Equal(0.6f, fist.audio.volume, 3);
		Assert.True(fist.audio.isPlaying);
		// No blood spills until a BloodAmount pref is set.
		Assert.Empty(Blood());
		PlayerPrefs.SetFloat("BloodAmount", 20);
		Hit(fist.gameObject, chest, 30);
		// The damage fits a fifth of the force above some floor: 4 does nothing and 10 takes 2,
		// then 12 and 30 take 2.4 and 6, so 98 − 8.4 = 89.6.
		Assert.Equal(89.6f, health.Health, 3);
		ParticleEmitter spilled = Assert.Single(Blood());
		AssertNear(new Vector3(1, 2, 3), spilled.transform.position);
		// At BloodAmount 20 and force 30, the single spill sits at the contact point with an
		// emission of 3.
		Assert.Equal(3, spilled.maxEmission, 3);
	}

	[Fact]
	public void HitIsSilentOnceTheResultIsSetAndCountsOnlyOnTheOpponent()
	{
		PlayerHealth health;
		FistsHit fist = Fist(out health);
		Hit(fist.gameObject, new GameObject("Own") { layer = 8, tag = "Player1" }, 30);
		Hit(fist.gameObject, new GameObject("Ring") { layer = 0, tag = "Player2" }, 30);
		// A hit on the own side's tag, or off layer 8, takes no health.
		Assert.Equal(100, health.Health);
		fist.Manager.Set = true;
		Hit(fist.gameObject, new GameObject("Chest") { layer = 8, tag = "Player2" }, 30);
		// With Set true, a hit of 30 still takes 6, but it makes no sound.
		Assert.Equal(94, health.Health, 3);
		Assert.False(fist.audio.isPlaying);
	}

	[Fact]
	public void BodyFlushesRedOnAHardImpactAndFadesBack()
	{
		GameObject body = Make("Body");
		Material material = body.AddComponent<Renderer>().material;
		material.color = new Color(0.5f, 0.5f, 0.5f);
		body.AddComponent<DamageVisualisation>();
		Host.Frame();
		body.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("Fist"), impactForceSum = new Vector3(0, 4, 0) });
		Assert.Equal(0.5f, material.color.r);
		body.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("Fist"), impactForceSum = new Vector3(0, 15, 0) });
		// An impact of 4 leaves the colour alone, while 15 turns it full red.
		Assert.Equal(new Color(1, 0, 0), material.color);
		Host.Frame(13);
		// Thirteen frames later, red is back down to the original 0.5 or below and green is up to
		// 0.5 or above.
		Assert.True(material.color.r <= 0.5f);
		Assert.True(material.color.g >= 0.5f);
	}

	[Fact]
	public void FloorSoundsForAFallingBodyOnly()
	{
		GameObject floor = Make("Floor");
		AudioSource sound = floor.AddComponent<AudioSource>();
		floor.AddComponent<FloorHit>();
		Rigidbody body = Make("Body").AddComponent<Rigidbody>();
		floor.SendMessage("OnCollisionEnter", new Collision { gameObject = body.gameObject, relativeVelocity = new Vector3(0, -5, 0) });
		Assert.False(sound.isPlaying);
		// The first collision had the same downward relativeVelocity with the body at rest and
		// stayed silent, so the body's own falling velocity is what sets the sound off.
		body.velocity = new Vector3(0, -5, 0);
		floor.SendMessage("OnCollisionEnter", new Collision { gameObject = body.gameObject, relativeVelocity = new Vector3(0, -5, 0) });
		Assert.True(sound.isPlaying);
		// The volume of 5 matches the fall speed of 5, and the pitch is expected at 1.2.
		Assert.Equal(5, sound.volume);
		Assert.Equal(1.2f, sound.pitch, 4);
	}
}
