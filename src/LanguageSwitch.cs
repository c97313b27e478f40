/*
 * Toggles a Russian/English choice on click and writes it to the Language pref every physics tick.
 * Start reads the pref, so the choice persists.
 */
using UnityEngine;
using UnityScript;
public class LanguageSwitch : MonoBehaviour // public 
{
	public bool Russian; // public

	#region UnityScript
	public virtual void Start()
	{
		// Any other stored value, or none, leaves Russian at its inspector value.
		if(((PlayerPrefs.GetString("Language") == "Russian"))) { Russian = true; }
	}
	
	public virtual void OnMouseDown()
	{
		Russian = !Russian;
	}
	
	public virtual void FixedUpdate()
	{
		if(((Russian))) { PlayerPrefs.SetString("Language", "Russian"); }
		else{ PlayerPrefs.SetString("Language", "English"); }
	}
	#endregion
}
