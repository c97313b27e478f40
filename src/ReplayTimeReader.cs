/*
 * Shows a counter on this GUIText: while Target records, seconds since level load times 20; while
 * it replays, Target's replay index.
 */
using UnityEngine;
using UnityScript;
public class ReplayTimeReader : MonoBehaviour // public 
{
	public ReplayRecorder Target; // public

	#region UnityScript
	public virtual void FixedUpdate()
	{
		if(((Target.Act == RecordEnum.Record))) { guiText.text = (Time.timeSinceLevelLoad*20).ToString("0"); }
		if(((Target.Act == RecordEnum.Play))) { guiText.text = Target.ArrayCounter.ToString("0"); }
	}
	#endregion
}
