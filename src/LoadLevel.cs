/*
 * Loads the scene named in Level when the mouse button is released over this object's collider.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadLevel : MonoBehaviour
{	
	public string	Level;
	
	public LoadLevel()
	{
		// An empty default means Level must be set in the inspector before a click can load
		// anything.
		Level = string.Empty;
	}
	
	public virtual void OnMouseUp ()
	{
		Application.LoadLevel(Level);
	}

	public virtual void Main ()
	{		
	}
}
