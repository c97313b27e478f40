/*
 * Chooses between a handheld set and a desktop set of components. Start sets IsHandheld from the
 * device type unless AutoCheck is off, in which case the value from the inspector is kept. Switch
 * then activates the chosen set and destroys or hides the other. AutoCheck starts as true.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class HandheldCheck : MonoBehaviour
{
	public Component[]	HandheldComponents;
	public Component[]	DesktopComponents;
	public bool			IsHandheld;
	public bool			AutoCheck;
	private int			HandheldArrayCounter;
	private int			DesktopArrayCounter;
	
	public HandheldCheck()
	{
		AutoCheck = true;
	}
	
	public virtual void Start ()
	{
		if (AutoCheck == true)
			IsHandheld = SystemInfo.deviceType == DeviceType.Handheld;

		Switch();
	}
	
	/// <summary>
	/// Both arrays are walked in step until both are done. A Transform entry turns its GameObject
	/// on or off; any other entry is cast to MonoBehaviour and is destroyed when it belongs to the
	/// unused set, or enabled when it belongs to the used one.
	/// </summary>
	public virtual void Switch ()
	{
		while (HandheldArrayCounter < HandheldComponents.Length || DesktopArrayCounter < DesktopComponents.Length)
		{
			if (HandheldArrayCounter < HandheldComponents.Length) 
			{
				if (HandheldComponents[HandheldArrayCounter].GetType() != typeof(Transform))
				{				
					if (IsHandheld == false)
						Destroy(HandheldComponents[HandheldArrayCounter] as MonoBehaviour);
					else
						(HandheldComponents[HandheldArrayCounter] as MonoBehaviour).enabled = IsHandheld;
				}
				else
					HandheldComponents[HandheldArrayCounter].gameObject.SetActive(IsHandheld);
					
					HandheldArrayCounter++;
			}
			
			if (DesktopArrayCounter < DesktopComponents.Length) 
			{
				if (DesktopComponents[DesktopArrayCounter].GetType() != typeof(Transform))
				{
					if (IsHandheld == true)
						Destroy(DesktopComponents[DesktopArrayCounter] as MonoBehaviour);
					else
						(DesktopComponents[DesktopArrayCounter] as MonoBehaviour).enabled = !IsHandheld;
				}
				else
					DesktopComponents[DesktopArrayCounter].gameObject.SetActive(!IsHandheld);
					
					DesktopArrayCounter++;
			}			
		}
		
		// After the loop both counters equal their lengths, so both are reset and Switch can be
		// called again.
		if (HandheldArrayCounter == HandheldComponents.Length || DesktopArrayCounter == DesktopComponents.Length)
		{
			if (HandheldArrayCounter == HandheldComponents.Length)
				HandheldArrayCounter = 0;
			
			if (DesktopArrayCounter == DesktopComponents.Length)
				DesktopArrayCounter = 0;
		}
	}

	public virtual void Main ()
	{		
	}
}
