/*
 * Records a player's health over time and replays it into the health bar's width. While Switcher
 * is off, a sample is added every third tick. While it is on, a half-step index walks the samples
 * and eases GuiFiller toward the matching width, restarting at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang; using UnityScript;
public class HealthRecorder : MonoBehaviour // public 
{
	public RecordEnum Act; // public
	public PlayerHealth Health; // public
	public List<float> RecordedHealth; // public
	public float RecordCounter; // public
	public float ArrayCounter; // public
	public HealthRecordSwitcher Switcher; // public

	#region UnityScript
	public HealthRecorder()
	{
		RecordedHealth = new List<float>();
	}
	
	public virtual void FixedUpdate()
	{
		Act = Switcher.Play ? RecordEnum.Play : RecordEnum.Record;
		if(((Act == RecordEnum.Record))){
			RecordCounter += 0.5f;
			// The counter goes 0.5, 1.0, 1.5, so a sample is taken every third tick.
			if(((RecordCounter > 1))){
				RecordedHealth.Add(Health.Health);
				RecordCounter = 0;
			}
		}
		// The + 1 keeps the index below the last sample. With zero or one samples, the index
		// resets every tick.
		if(((Act == RecordEnum.Play))) { if(((ArrayCounter + 1 < RecordedHealth.Count))){
			// Each sample is read for two ticks, so replay runs 1.5 times as fast as recording.
			ArrayCounter += 0.5f;
			if(((RecordedHealth[(int)ArrayCounter] > 0))){
				float val;
				Rect inset;
				// Health 50 with a FillerStartingWidth of 200 targets a width of 100, and each
				// tick covers 20% of the remaining gap.
				val = Mathf.Lerp(Health.GuiFiller.pixelInset.width, Health.FillerStartingWidth*(RecordedHealth[(int)ArrayCounter]/100), 0.2f);
				inset = Health.GuiFiller.pixelInset;
				inset.width = val;
				Health.GuiFiller.pixelInset = inset;
			} else{
				float val;
				Rect inset;
				val = Mathf.Lerp(Health.GuiFiller.pixelInset.width, 0, 0.2f);
				inset = Health.GuiFiller.pixelInset;
				inset.width = val;
				Health.GuiFiller.pixelInset = inset;
			}
		} else{ ArrayCounter = 0; } }
	}
	#endregion
}
