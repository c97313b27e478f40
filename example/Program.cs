// The example: the host's part for one round of the fight. It builds the fight scene from the
// game's scripts as a scene joins them (fighter 1 on the keys W, S and D, fighter 2 driven by the
// AI), then runs the events typed on standard input, one a line:
//   press KEY | release KEY   presses or releases a key, e.g. "press w"
//   frames N                  runs N frames, then prints each fighter's state and the win text
//   hit F FORCE               a fist of fighter F meets the other's chest with that impact force
// Wins are kept in PlayerPrefs.txt in the working directory, as the game keeps them.
using System;
using UnityEngine;

class Fighter
{
	public GameObject Legs, Chest, Fist;
	public Balance Balance;
	public Controls Controls;
	public PlayerHealth Health;

	public Fighter(int id, float z, float facing, GameManager manager, GameObject blood)
	{
		Legs = Part("Legs", id, new Vector3(0, 0.4f, z));
		Chest = Part("Chest", id, new Vector3(0, 1.4f, z));
		Fist = Part("Fist", id, new Vector3(-0.3f, 1.4f, z + 0.3f * facing));
		GameObject fist2 = Part("Fist2", id, new Vector3(0.3f, 1.4f, z + 0.3f * facing));
		ConstantForce chestForce = Chest.AddComponent<ConstantForce>();
		chestForce.force = new Vector3(0, 5, 0);
		GameObject bar = new GameObject("HealthBar");
		bar.AddComponent<GUITexture>().pixelInset = new Rect { width = 200, height = 20 };
		Health = bar.AddComponent<PlayerHealth>();
		Health.GuiFiller = bar.GetComponent<GUITexture>();
		Health.DeathsIndicator = new GameObject("WinsLabel").AddComponent<GUIText>();
		Health.Manager = manager;
		Health.OpponentID = 2 - id;
		Controls = Chest.AddComponent<Controls>();
		Controls.Chest = Chest.AddComponent<Rigidbody>();
		Controls.LegsRoot = Legs.AddComponent<Rigidbody>();
		Controls.Primary = Fist.AddComponent<Rigidbody>();
		Controls.Primary2 = fist2.AddComponent<Rigidbody>();
		Controls.Strength = 40 * facing;
		Balance = Legs.AddComponent<Balance>();
		Balance.Chest = Chest.transform;
		Balance.Controller = chestForce;
		Balance.Forced = new[] { chestForce, Legs.AddComponent<ConstantForce>() };
		Balance.Fixed = new[] { Controls.Chest, Controls.LegsRoot };
		Balance.Mask = 1;
		Balance.OpponentTag = "Player" + (3 - id);
		Balance.IsHolding = true;
		Balance.Health = Health;
		Balance.Manager = manager;
		Balance.Control = Controls;
		Balance.Visualizer = Legs.AddComponent<BoneVisualizer>();
		Health.Legs = Controls.LegsBalance = Balance;
		foreach (var hand in new[] { Fist, fist2 }) {
			hand.AddComponent<AudioSource>();
			FistsHit hit = hand.AddComponent<FistsHit>();
			hit.Manager = manager;
			hit.OpponentID = 3 - id;
			hit.BloodPrefab = blood;
		}
	}

	public void Face(Fighter other)
	{
		Controls.OpponentChest = other.Chest.GetComponent<Rigidbody>();
		Health.OpponentLegs = other.Balance;
		foreach (var hit in new[] { Fist.GetComponent<FistsHit>(), Controls.Primary2.GetComponent<FistsHit>() }) hit.OpponentHealth = other.Health;
	}

	// A body part on layer 8, tagged with its fighter.
	static GameObject Part(string name, int id, Vector3 position)
	{
		GameObject part = new GameObject(name) { layer = 8, tag = "Player" + id };
		part.transform.position = position;
		return part;
	}
}

static class Program
{
	static void Main()
	{
		new GameObject("Ground").AddComponent<BoxCollider>().size = new Vector3(40, 0.2f, 40);
		GameObject blood = Host.Prefab(new GameObject("Blood"));
		blood.AddComponent<ParticleEmitter>();
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.WinText = new GameObject("WinText");
		manager.WinText.AddComponent<GUIText>();
		manager.WinText.SetActive(false);
		manager.Final = new GameObject("Final");
		manager.Final.SetActive(false);
		manager.Continue = new GameObject("Continue");
		manager.Pause = new GameObject("Pause");
		manager.Players = new[] { "Победил игрок 1", "Победил игрок 2", "Ничья", "Фол" };
		manager.PlayersEng = new[] { "Player 1 wins", "Player 2 wins", "Draw", "Foul" };
		Fighter one = new Fighter(1, 0, 1, manager, blood), two = new Fighter(2, 3, -1, manager, blood);
		one.Face(two);
		two.Face(one);
		one.Controls.ForwardsKey = KeyCode.W;
		one.Controls.BackwardsKey = KeyCode.S;
		one.Controls.PrimaryActionKey = KeyCode.D;
		AI ai = two.Chest.AddComponent<AI>();
		ai.Control = two.Controls;
		ai.Hand = two.Fist.transform;
		ai.Hand2 = two.Controls.Primary2.transform;
		ai.Chest = two.Chest.transform;
		ai.OpponentChest = one.Chest.transform;
		ai.HoldingDistance = 1.5f;
		manager.Control1 = one.Controls;
		manager.Control2 = two.Controls;
		manager.Health1 = one.Health;
		manager.Health2 = two.Health;
		FoulWatcher foul = new GameObject("FoulWatcher").AddComponent<FoulWatcher>();
		foul.Manager = manager;
		foul.Legs1 = one.Balance;
		foul.Legs2 = two.Balance;

		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 2) continue;
			if (words[0] == "press") Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
			if (words[0] == "release") Input.Release((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
			if (words[0] == "hit") {
				Fighter hitter = words[1] == "1" ? one : two, target = hitter == one ? two : one;
				hitter.Fist.SendMessage("OnCollisionEnter", new Collision {
					gameObject = target.Chest,
					impactForceSum = new Vector3(0, 0, float.Parse(words[2])),
					contacts = new[] { new ContactPoint { point = target.Chest.transform.position } },
				});
			}
			if (words[0] == "frames") {
				Host.Frame(int.Parse(words[1]));
				foreach (var f in new[] { one, two }) {
					// A fighter's wins are counted by the opponent's health bar.
					Console.WriteLine("fighter {0}: standing {1}, chest z-force {2}, health {3}, {4}", f == one ? 1 : 2, f.Balance.IsStanding,
						f.Balance.Controller.force.z, f.Health.Health, (f == one ? two : one).Health.DeathsIndicator.text);
				}
				if (manager.WinText.activeInHierarchy) Console.WriteLine(manager.WinText.guiText.text);
			}
		}
	}
}
