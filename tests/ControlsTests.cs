/*
 * Checks the keyboard side of the fighter controls on a Fighter built by the test base: W and S
 * push chest and legs by 40 either way, and D punches both fists toward the opponent. Without
 * ground under the legs, only the chest's resting force of 2 is left.
 */
using UnityEngine;
using Xunit;

public class ControlsTests : SceneTest
{
	[Fact]
	public void KeyboardFighterWalksAndPunchesWhileStanding()
	{
		Ground();
		Rigidbody opponent = Make("Opponent", 0, 1.4f, 3).AddComponent<Rigidbody>();
		Fighter f = new Fighter(0, 40, opponent);
		Input.Press(KeyCode.W);
		Host.Frame();
		Assert.Equal(40, f.ChestForce.force.z);
		Assert.Equal(40, f.LegsForce.force.z);
		Input.Release(KeyCode.W);
		Input.Press(KeyCode.S);
		Host.Frame();
		Assert.Equal(-40, f.ChestForce.force.z);
		Assert.Equal(-40, f.LegsForce.force.z);
		Input.Release(KeyCode.S);
		Host.Frame();
		Assert.Equal(2, f.ChestForce.force.z);
		Assert.Equal(0, f.LegsForce.force.z);

		Input.Press(KeyCode.D);
		Host.Frame();
		foreach (var fist in new[] { f.Controls.Primary, f.Controls.Primary2 })
			AssertNear((opponent.position - fist.position).normalized, fist.velocity.normalized);
		Assert.True(f.Controls.Chest.velocity.z < 0);
		Host.Frame(12);
		// After 12 more frames of holding the key, ActionLimiter reaches 1 or more, and from then
		// on the fist's velocity stays as it is.
		Assert.True(f.Controls.ActionLimiter >= 1);
		Vector3 reached = f.Controls.Primary.velocity;
		Host.Frame();
		Assert.Equal(reached, f.Controls.Primary.velocity);
		Input.Release(KeyCode.D);
		Host.Frame();
		Assert.Equal(0, f.Controls.ActionLimiter);
	}

	[Fact]
	public void LegsThatDoNotStandGiveNoWalkingForce()
	{
		Fighter f = new Fighter(0, 40, Make("Opponent", 0, 1.4f, 3).AddComponent<Rigidbody>());
		Input.Press(KeyCode.W);
		Host.Frame(2);
		Assert.False(f.Balance.IsStanding);
		Assert.Equal(2, f.ChestForce.force.z);
		Assert.Equal(0, f.LegsForce.force.z);
	}
}
