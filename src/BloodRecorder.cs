/*
 * Records when a particle emitter first starts emitting and replays that moment in a loop. While
 * recording, a counter rises 0.5 per physics tick, and the first positive maxEmission stores the
 * counter as BreakTime and the emission as FlowAmount. While playing, a faster counter keeps
 * emission off before BreakTime and on after it, and wraps at the recorded length. When
 * ReplaySwitcher is set, it chooses the mode every tick.
 */
using UnityEngine;
using UnityScript;
public enum RecordEnum
{
	Record,
	Play,
}

public class BloodRecorder : MonoBehaviour // public 
{
	public RecordEnum Act; // public
	public float TimeCounter; // public
	public float ReplayTime; // public
	public float ReplayTimeCounter; // public
	public float BreakTime; // public
	public float FlowAmount; // public
	public bool Broked; // public
	public BloodRecordSwitcher ReplaySwitcher; // public

	#region UnityScript
	public BloodRecorder()
	{
		// This large default means that, unless recording runs past it, replay keeps emission at
		// zero when no break was recorded.
		BreakTime = 50000;
	}
	
	public virtual void FixedUpdate()
	{
		if(((ReplaySwitcher != null))){ if((ReplaySwitcher.Play)){ Act = RecordEnum.Play; } else{ Act = RecordEnum.Record; } }
		if(((Act == RecordEnum.Record))){
			TimeCounter += 0.5f;
			if(((particleEmitter.maxEmission > 0 && !(Broked)))){
				// Broked latches, so only the first emission is recorded.
				Broked = true;
				BreakTime = TimeCounter;
				FlowAmount = particleEmitter.maxEmission;
			}
		}
		if(((Act == RecordEnum.Play))){
			ReplayTime = TimeCounter;
			// Replay advances 0.75 per tick against 0.5 while recording, so it runs 1.5 times as
			// fast: a break recorded at 30 (tick 60) replays at tick 40.
			ReplayTimeCounter += 0.75f;
			// If ReplayTimeCounter equals BreakTime exactly, neither this line nor the next one
			// runs, and emission keeps its previous value.
			if(((ReplayTimeCounter > BreakTime))) { particleEmitter.maxEmission = FlowAmount; }
			if(((ReplayTimeCounter < BreakTime))) { particleEmitter.maxEmission = 0; }
			// Wrapping at the recorded length makes the replay loop.
			if(((ReplayTimeCounter >= ReplayTime))) { ReplayTimeCounter = 0; }
		}
	}
	#endregion
}
