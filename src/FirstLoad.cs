/*
 * Counts application launches in PlayerPrefs and uses that count to pick one of two component
 * sets. Start reads the stored "Load" count, increments and saves it when AddLoad is set, and
 * looks up LoadNow in TargetLoads. Switch then activates the LoadComponents side and removes or
 * hides the RegularComponents side, or the reverse.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class FirstLoad : MonoBehaviour
{
	public Component[]	LoadComponents;
	public Component[]	RegularComponents;
	public bool[]		TargetLoads;
	public int			Load;
	public bool			LoadNow;
	public bool			AddLoad;
	private int			LoadArrayCounter;
	private int			RegularArrayCounter;
	
	
	[ContextMenu("ResetLoads")]
	public virtual void ResetLoads ()
	{
		PlayerPrefs.SetInt("Load", 0);
	}

	public virtual void Start ()
	{
		// A missing "Load" key reads as 0.
		Load = PlayerPrefs.GetInt("Load");
		
		if (AddLoad == true)
		{
			Load += 1;
			PlayerPrefs.SetInt("Load", Load);
		}
		
		// Counts past the end use the last entry: with two TargetLoads and Load 3, LoadNow is
		// TargetLoads[1]. TargetLoads must hold at least one entry.
		if (Load < TargetLoads.Length)
			LoadNow = TargetLoads[Load];
		else
			LoadNow = TargetLoads[TargetLoads.Length - 1];
		
		Switch();
	}
	
	/// <summary>
	/// Walks both arrays in step, one entry of each per pass, until both are done. A Transform
	/// entry turns its whole GameObject on or off; any other entry is cast to MonoBehaviour and is
	/// destroyed when its side is not chosen, or enabled when it is.
	/// </summary>
	public virtual void Switch ()
	{
		while (LoadArrayCounter < LoadComponents.Length || RegularArrayCounter < RegularComponents.Length)
		{
			if (LoadArrayCounter < LoadComponents.Length) 
			{
				if (LoadComponents[LoadArrayCounter].GetType() != typeof(Transform))
				{				
					if (LoadNow == false)
						Destroy(LoadComponents[LoadArrayCounter] as MonoBehaviour);
					else
						(LoadComponents[LoadArrayCounter] as MonoBehaviour).enabled = LoadNow;
				}
				else
					LoadComponents[LoadArrayCounter].gameObject.SetActive(LoadNow);
					
					LoadArrayCounter++;
			}
			
			if (RegularArrayCounter < RegularComponents.Length) 
			{
				if (RegularComponents[RegularArrayCounter].GetType() != typeof(Transform))
				{
					if (LoadNow == true)
						Destroy(RegularComponents[RegularArrayCounter] as MonoBehaviour);
					else
						(RegularComponents[RegularArrayCounter] as MonoBehaviour).enabled = !LoadNow;
				}
				else
					RegularComponents[RegularArrayCounter].gameObject.SetActive(!LoadNow);
					
					RegularArrayCounter++;
			}			
		}
		
		// The loop only ends with both counters at their array lengths, so both are reset to 0 and
		// Switch can run again from the start.
		if (LoadArrayCounter == LoadComponents.Length || RegularArrayCounter == RegularComponents.Length)
		{
			if (LoadArrayCounter == LoadComponents.Length)
				LoadArrayCounter = 0;
			
			if (RegularArrayCounter == RegularComponents.Length)
				RegularArrayCounter = 0;
		}
	}

	public virtual void Main ()
	{		
	}
}
