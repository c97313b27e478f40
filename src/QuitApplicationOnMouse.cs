/*
 * Quits the application when this object's collider is clicked, logging a message first.
 */
using System;
using UnityEngine;

[Serializable]
public class QuitApplicationOnMouse : MonoBehaviour
{	
	public virtual void OnMouseDown () 
	{
		print("Quit Application");
		Application.Quit();
	}

	public virtual void Main ()
	{		
	}
}
