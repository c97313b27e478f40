/*
 * Drives the blood, dismemberment and replay scripts through scene tests: each test builds objects
 * with Make, steps the scene with Host.Frame and reads back the fields the scripts are expected to
 * have changed. Settings reach the scripts through PlayerPrefs, and some are changed mid-test to
 * show that a new value is picked up on a later frame. Dismemberment is set off by destroying a
 * HingeJoint, blood marks by sending OnParticleCollision directly, and the replays by a click sent
 * as OnMouseDown or by a timed switcher.
 */
using UnityEngine;
using Xunit;

public class DismembermentTests : SceneTest
{
	[Fact]
	public void JointBreaksAtTheSetThreshold()
	{
		HingeJoint joint = Make("Arm").AddComponent<HingeJoint>();
		joint.gameObject.AddComponent<DismembermentTreshold>();
		Host.Frame();
		// With no DismembermentTreshold pref stored, the break force is expected at 15; after the
		// pref is set, the next frame must carry 40 into both force and torque, so the value is
		// read again after start-up rather than kept from the first frame.
		Assert.Equal(15, joint.breakForce);
		PlayerPrefs.SetFloat("DismembermentTreshold", 40);
		Host.Frame();
		Assert.Equal(40, joint.breakForce);
		Assert.Equal(40, joint.breakTorque);
	}

	[Fact]
	public void BrokenJointDownsTheFighterAndShowsTheMessageForASecond()
	{
		GameObject arm = Make("Arm");
		HingeJoint joint = arm.AddComponent<HingeJoint>();
		CriticalDamage damage = arm.AddComponent<CriticalDamage>();
		damage.Legs = Make("Legs").AddComponent<Balance>();
		// Balance is disabled so that its own updates stay out of the way and IsHolding can change
		// only through CriticalDamage.
		damage.Legs.enabled = false;
		damage.Legs.IsHolding = true;
		damage.Message = Make("Message");
		AudioSource sound = damage.Message.AddComponent<AudioSource>();
		damage.Message.SetActive(false);
		damage.WinMessage = Make("WinMessage");
		Host.Frame();
		Assert.True(damage.Legs.IsHolding);
		// Destroying the joint stands in for the limb tearing off; nothing else changes before the
		// next frame.
		Object.Destroy(joint);
		Host.Frame();
		Assert.False(damage.Legs.IsHolding);
		Assert.True(damage.Message.activeInHierarchy && sound.isPlaying);
		Assert.InRange(sound.pitch, 0.7f, 1.3f);
		Assert.False(damage.WinMessage.activeInHierarchy);
		// Marking the sound as finished lets the later checks see whether anything starts it
		// again.
		sound.isPlaying = false;
		// Fifty frames later the message is expected to be hidden and WinMessage shown; the next
		// fifty check that neither the message nor its sound comes back.
		Host.Frame(50);
		Assert.False(damage.Message.activeInHierarchy);
		Assert.True(damage.WinMessage.activeInHierarchy);
		Host.Frame(50);
		Assert.False(sound.isPlaying || damage.Message.activeInHierarchy);
	}

	[Fact]
	public void LimbBleedsOnlyWithoutItsJoint()
	{
		GameObject limb = Make("Limb");
		HingeJoint joint = limb.AddComponent<HingeJoint>();
		ParticleEmitter source = Make("Blood").AddComponent<ParticleEmitter>();
		ParticleAnimator animator = source.gameObject.AddComponent<ParticleAnimator>();
		source.maxEmission = 7;
		limb.AddComponent<BloodControl>().BloodSource = source;
		Host.Frame(51);
		// While the joint is whole, emission is held at 0 and the particle animator's force is set
		// to Physics.gravity.
		Assert.Equal(0, source.maxEmission);
		Assert.Equal(Physics.gravity, animator.force);
		Object.Destroy(joint);
		Host.Frame(51);
		// Once the joint is gone, emission is 50 while no BloodAmount pref exists, and it follows
		// the pref once one is set.
		Assert.Equal(50, source.maxEmission);
		PlayerPrefs.SetFloat("BloodAmount", 20);
		Host.Frame(51);
		Assert.Equal(20, source.maxEmission);
	}
}

public class BloodMarkTests : SceneTest
{
	[Fact]
	public void ParticlesLeaveFadingMarksOnTheFloor()
	{
		GameObject collector = Make("Marks");
		// Each mark's holder copy is expected to become a child of the object carrying this tag.
		collector.tag = "ParticleCollector";
		// The prefab is the holder with the mark as its child, so every mark placed is a copy of
		// both, and fade.transform.parent is that copy.
		GameObject holder = Host.Prefab(new GameObject("MarkHolder"));
		GameObject mark = new GameObject("Mark");
		mark.transform.parent = holder.transform;
		mark.AddComponent<Renderer>();
		mark.AddComponent<BloodFade>();
		BloodMark floor = Make("Floor").AddComponent<BloodMark>();
		floor.Prefab = holder;
		ParticleEmitter blood = Make("Blood").AddComponent<ParticleEmitter>();
		blood.particles = new[] { new Particle { position = new Vector3(1, 2, 3) } };
		// Four hundred collisions from one particle are expected to leave only 10 to 30 marks, so
		// most collisions leave none.
		for (int i = 0; i < 400; i++) floor.gameObject.SendMessage("OnParticleCollision", blood.gameObject);
		BloodFade[] marks = (BloodFade[])Object.FindObjectsOfType(typeof(BloodFade));
		Assert.InRange(marks.Length, 10, 30);
		foreach (var fade in marks) {
			Assert.Equal(collector.transform, fade.transform.parent.parent);
			// Each mark takes the particle's x and z and is placed at a height of 0.12.
			AssertNear(new Vector3(1, 0.12f, 3), fade.transform.position);
			float shade = fade.renderer.material.color.r;
			Assert.InRange(shade, 0.7f, 1);
			// Size follows shade: a mark whose red is 0.84 is expected at a scale of 0.84 / 7 =
			// 0.12.
			Assert.Equal(shade / 7, fade.transform.localScale.x, 5);
		}
		GameObject first = marks[0].transform.parent.gameObject;
		Host.Frame(370);
		// Each of the 370 frames takes 0.0025 off alpha, 0.925 in all, which leaves 0.075.
		Assert.Equal(1 - 370 * 0.0025f, marks[0].renderer.material.color.a, 3);
		Host.Frame(11);
		// Eleven frames later every BloodFade is gone, and so is the first mark's holder copy,
		// which compares false once destroyed, as Unity objects do.
		Assert.Empty(Object.FindObjectsOfType(typeof(BloodFade)));
		Assert.False(first);
	}
}

public class ReplayTests : SceneTest
{
	[Fact]
	public void ReplayPlaysTheRecordedPathBackOnAClick()
	{
		GameObject body = Make("Body");
		Rigidbody rigidbody = body.AddComponent<Rigidbody>();
		ReplayRecorder recorder = body.AddComponent<ReplayRecorder>();
		recorder.Switcher = Make("Replay").AddComponent<ReplaySwitcher>();
		// KinemateRigidbody on a body that starts kinematic shows the recorder turning that off
		// while recording and on again for playback.
		recorder.KinemateRigidbody = true;
		rigidbody.isKinematic = true;
		GUIText clock = Make("Clock").AddComponent<GUIText>();
		clock.gameObject.AddComponent<ReplayTimeReader>().Target = recorder;
		foreach (var z in new[] { 10, 20, 30 }) {
			body.transform.position = new Vector3(0, 0, z);
			Host.Frame(3);
		}
		Assert.False(rigidbody.isKinematic);
		Assert.Equal("3", clock.text);
		body.transform.position = Vector3.zero;
		recorder.Switcher.gameObject.SendMessage("OnMouseDown");
		Host.Frame();
		// The expected values fit a step of a fifth of the way toward the recorded positions each
		// frame: 0 + (10 − 0) × 0.2 = 2, then 2 + (20 − 2) × 0.2 = 5.6.
		Assert.Equal(2, body.transform.position.z, 4);
		Assert.True(rigidbody.isKinematic);
		Host.Frame();
		Assert.Equal(5.6f, body.transform.position.z, 4);
		Assert.Equal("1", clock.text);
		Host.Frame(3);
		// Three more frames bring ArrayCounter down to 0.
		Assert.Equal(0, recorder.ArrayCounter);
	}

	[Fact]
	public void HealthReplayEasesTheBarAndDrainsItWhereHealthWasZero()
	{
		PlayerHealth health = Make("Bar").AddComponent<PlayerHealth>();
		health.enabled = false;
		health.GuiFiller = health.gameObject.AddComponent<GUITexture>();
		health.FillerStartingWidth = 200;
		HealthRecordSwitcher switcher = Make("Replay").AddComponent<HealthRecordSwitcher>();
		HealthRecorder recorder = Make("Recorder").AddComponent<HealthRecorder>();
		recorder.Health = health;
		recorder.Switcher = switcher;
		// No click is sent in this test, so the timed switcher with its 0.19 time-out is what
		// starts the replay.
		recorder.Switcher.Timed = true;
		recorder.Switcher.TimeOut = 0.19f;
		foreach (var h in new[] { 100, 50, 0 }) {
			health.Health = h;
			Host.Frame(3);
		}
		// At the end of recording, health 0 gives a width of 0.
		Assert.Equal(0, health.GuiFiller.pixelInset.width);
		Host.Frame();
		// From 0, the width is expected to move a fifth of the way each frame toward 200, 100, 100
		// and then 0: 40, then 52 and 61.6, then 61.6 − 61.6 × 0.2 = 49.28.
		Assert.Equal(40, health.GuiFiller.pixelInset.width, 3);
		Host.Frame(2);
		Assert.Equal(61.6f, health.GuiFiller.pixelInset.width, 3);
		Host.Frame();
		Assert.Equal(49.28f, health.GuiFiller.pixelInset.width, 3);
	}

	[Fact]
	public void BloodReplayFlowsFromItsMomentAtOneAndAHalfTimesTheSpeed()
	{
		ParticleEmitter blood = Make("Blood").AddComponent<ParticleEmitter>();
		BloodRecorder recorder = blood.gameObject.AddComponent<BloodRecorder>();
		recorder.ReplaySwitcher = Make("Replay").AddComponent<BloodRecordSwitcher>();
		Host.Frame(4);
		// The recorded emission is the starting value for four frames, 6 for one frame and 9 for
		// the five after it.
		blood.maxEmission = 6;
		Host.Frame();
		blood.maxEmission = 9;
		Host.Frame(5);
		recorder.ReplaySwitcher.gameObject.SendMessage("OnMouseDown");
		Host.Frame(3);
		// During playback the expected emission is 0 for three frames, 6 on the fourth and 0 again
		// four frames later; the recorded 9 is never asserted.
		Assert.Equal(0, blood.maxEmission);
		Host.Frame();
		Assert.Equal(6, blood.maxEmission);
		Host.Frame(4);
		Assert.Equal(0, blood.maxEmission);
	}
}
