/*
 * Watches a match for a foul and reports the result to GameManager. FixedUpdate flags a foul when
 * the second fighter's legs end up more than 2 units behind the first along z while both stand. It
 * then sets Manager.Get and starts Foul. If either fighter's health later reaches zero, it raises
 * Manager.Gets once more, which stops GameManager's counter. Foul disables both healths, waits
 * half a second, then picks the outcome passed to Manager.Win.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FoulWatcher : MonoBehaviour
{
	public GameManager Manager;

	public Balance Legs1;

	public Balance Legs2;

	public bool IsFoul;

	public bool IsClear;

	public FoulWatcher()
	{
	}

	public virtual void FixedUpdate()
	{
		// Legs1 at z 5 and Legs2 at z 2.5 give −2.5, which counts; −2 does not.
		if (!Manager.Set && !(Legs2.transform.position.z - Legs1.transform.position.z >= -2)) {
			if (!IsFoul) {
				if (Legs1.IsStanding && Legs2.IsStanding) {
					Manager.Get = true;
					Manager.Gets++;
					StartCoroutine(Foul());
					IsFoul = true;
				}
			} else if (!IsClear && (Legs1.Health.Health <= 0 || !(Legs2.Health.Health > 0))) {
				Manager.Gets++;
				IsClear = true;
			}
		}
	}

	public virtual IEnumerator Foul()
	{
		if (!Manager.Set) {
			Legs1.Health.enabled = false;
			Legs2.Health.enabled = false;
			yield return new WaitForSeconds(0.5f);
			// A counter of 0.5 means half a second passed with no second Gets, so outcome 3. Two
			// fallen fighters give outcome 2.
			if (Manager.Counter >= 0.5f) {
				Manager.Win(3, Legs1.Health.Deaths >= 5);
			} else if (!(Legs1.Health.Health > 0) && !(Legs2.Health.Health > 0)) {
				Manager.Win(2, Legs1.Health.Deaths >= 5);
			} else {
				if (!(Legs1.Health.Health > 0)) {
					Legs1.Health.Deaths = Legs1.Health.Deaths + 1;
					// A fallen Legs1 raises its own Deaths, which is shown as wins and saved. It
					// then calls Win(1), and the fifth one makes the result final.
					PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Player", 1), "Deaths"), Legs1.Health.Deaths);
					Legs1.Health.DeathsIndicator.text = RuntimeServices.op_Addition(GameManager.RussianChosen() ? "Побед: " : "Wins: ", Legs1.Health.Deaths.ToString("0"));
					Manager.Win(1, Legs1.Health.Deaths >= 5);
				}
				if (!(Legs2.Health.Health > 0)) {
					Legs2.Health.Deaths = Legs2.Health.Deaths + 1;
					PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Player", 0), "Deaths"), Legs2.Health.Deaths);
					Legs2.Health.DeathsIndicator.text = RuntimeServices.op_Addition(GameManager.RussianChosen() ? "Побед: " : "Wins: ", Legs2.Health.Deaths.ToString("0"));
					Manager.Win(0, Legs2.Health.Deaths >= 5);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
