/*
 * Escape toggles Show and activates or deactivates the Menu object to match.
 */
using UnityEngine;
using UnityScript;
public class MenuShower : MonoBehaviour // public 
{
	public GameObject Menu; // public
	public bool Show; // public

	#region UnityScript
	public virtual void Update()
	{
		// Menu's active state is set only on a key press, never at start.
		if(((Input.GetKeyDown("escape")))){
			Show = !Show;
			if(((Show))){ Menu.SetActive(true); }
			else{ Menu.SetActive(false); }
		}
	}
	#endregion
}
