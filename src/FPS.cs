/*
 * Shows the average frame rate in the attached GUIText, refreshed every updateInterval seconds
 * (0.5 by default). Start turns the component off when there is no GUIText, so Update only runs
 * once one is present.
 */
using System;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
	public float	updateInterval;
	public float	accum;
	public int		frames;
	public float	timeleft;
	
	
	public FPS()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start () 
	{
	    if( !guiText )
	    {
	        print("FramesPerSecond needs a GUIText component!");
	        enabled = false;
	    }
	    else
	    	timeleft = updateInterval;
	}
	
	public virtual void Update () 
	{
		timeleft -= Time.deltaTime;
		// Adds this frame's rate scaled by timeScale; at deltaTime 0.02 and timeScale 1 that adds
		// 50, and ten such frames average to 50, shown as "050 FPS".
		accum += Time.timeScale / Time.deltaTime;
		++frames;
	
		if(timeleft <= 0)
	        {
			guiText.text = (accum / frames).ToString ("000 FPS");
		    timeleft = updateInterval;
		    accum = 0f;
			frames = 0;
		}
	}

	public virtual void Main ()
	{		
	}
}
