/*
 * Releasing Escape starts a coroutine that, one second later, switches to full screen at the
 * current resolution and stores FullScreen = 1.
 */
using UnityEngine;
using System.Collections;
using UnityScript;
public class SwitchFullScreen : MonoBehaviour // public 
{

	#region UnityScript
	public virtual void Update()
	{
		// Each release starts its own coroutine.
		if(((Input.GetKeyUp("escape")))) { StartCoroutine(Set()); }
	}
	
	public virtual IEnumerator Set()
	{
		yield return new WaitForSeconds(1);
		Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
		PlayerPrefs.SetInt("FullScreen", 1);
	}
	#endregion
}
