using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and empty settings.
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "boxing-test-prefs.txt");
		File.Delete(PlayerPrefs.path);
		Host.Reset();
	}

	protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// A box on layer 0 whose top is at height 0.1.
	protected static GameObject Ground()
	{
		GameObject ground = Make("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(40, 0.2f, 40);
		return ground;
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual, float within = 1e-3f)
	{
		Assert.True(Vector3.Distance(expected, actual) < within, $"off by {Vector3.Distance(expected, actual)}");
	}
}

// A fighter as the fight scene joins one: legs with Balance and a leg visualizer, a chest with its
// torque and walking force, two fists, and Controls on W, S and D.
public class Fighter
{
	public readonly GameObject Legs, Chest, Fist1, Fist2;
	public readonly Balance Balance;
	public readonly Controls Controls;
	public readonly ConstantForce ChestForce, LegsForce;

	public Fighter(float z, float strength, Rigidbody opponentChest, float facing = 1)
	{
		Legs = new GameObject("Legs");
		Legs.transform.position = new Vector3(0, 0.4f, z);
		Chest = new GameObject("Chest");
		Chest.transform.position = new Vector3(0, 1.4f, z);
		Fist1 = new GameObject("Fist1");
		Fist1.transform.position = new Vector3(-0.3f, 1.4f, z + 0.3f * facing);
		Fist2 = new GameObject("Fist2");
		Fist2.transform.position = new Vector3(0.3f, 1.4f, z + 0.3f * facing);
		LegsForce = Legs.AddComponent<ConstantForce>();
		ChestForce = Chest.AddComponent<ConstantForce>();
		ChestForce.force = new Vector3(0, 5, 2);
		Balance = Legs.AddComponent<Balance>();
		Balance.Chest = Chest.transform;
		Balance.Controller = ChestForce;
		Balance.Forced = new[] { ChestForce, LegsForce };
		Balance.Fixed = new[] { Chest.AddComponent<Rigidbody>(), Legs.AddComponent<Rigidbody>() };
		Balance.Mask = 1;
		Balance.IsHolding = true;
		Balance.Visualizer = Legs.AddComponent<BoneVisualizer>();
		Controls = Chest.AddComponent<Controls>();
		Balance.Control = Controls;
		Controls.Chest = Chest.GetComponent<Rigidbody>();
		Controls.LegsRoot = Legs.GetComponent<Rigidbody>();
		Controls.LegsBalance = Balance;
		Controls.Primary = Fist1.AddComponent<Rigidbody>();
		Controls.Primary2 = Fist2.AddComponent<Rigidbody>();
		Controls.OpponentChest = opponentChest;
		Controls.Strength = strength;
		Controls.ForwardsKey = KeyCode.W;
		Controls.BackwardsKey = KeyCode.S;
		Controls.PrimaryActionKey = KeyCode.D;
	}
}
