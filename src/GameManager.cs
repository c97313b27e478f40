/*
 * Holds match state and ends a round. FixedUpdate runs a short timer that FoulWatcher reads after
 * a foul. Win shows the winner text, disables both fighters' controls and health, and hides the
 * pause and Android GUI. When the result is final it swaps the continue object for the final one.
 */
using System;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
	public GameObject WinText;

	public GameObject Final;

	public GameObject Continue;

	public string[] Players;

	public string[] PlayersEng;

	public Controls Control1;

	public Controls Control2;

	public PlayerHealth Health1;

	public PlayerHealth Health2;

	public GameObject AndroidGUI;

	public GameObject Pause;

	public bool Get;

	public bool Set;

	public float Counter;

	public int Gets;

	public GameManager()
	{
	}

	public virtual void FixedUpdate()
	{
		// The counter grows only after a foul (Get), before a result (Set), below 0.5 and while
		// Gets is under 2.
		if (Get && !Set && !(Counter >= 0.5f) && Gets < 2) Counter += Time.fixedDeltaTime;
	}

	/// <summary>
	/// Russian is chosen when Language holds the int 1 (StaticLanguageSwitch) or the string
	/// "Russian" (LanguageSwitch).
	/// </summary>
	public static bool RussianChosen()
	{
		return 1 == PlayerPrefs.GetInt("Language", 0) || PlayerPrefs.GetString("Language") == "Russian";
	}

	public virtual void Win(int Player, bool IsFinal)
	{
		// Set makes Win one-shot: after the first call, later calls change nothing.
		if (!Set) {
			// FoulWatcher calls this with 0 to 3, so both name arrays need four entries.
			if (RussianChosen()) WinText.guiText.text = Players[Player]; else WinText.guiText.text = PlayersEng[Player];
			WinText.SetActive(true);
			Control1.enabled = false;
			Control2.enabled = false;
			Health1.enabled = false;
			Health2.enabled = false;
			Pause.SetActive(false);
			if (AndroidGUI) AndroidGUI.SetActive(false);
			Set = true;
			if (IsFinal) {
				Continue.SetActive(false);
				Final.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
