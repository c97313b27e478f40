/*
 * Loads the scene named in Level as soon as this component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadLevelImmediately : MonoBehaviour
{	
	public string	Level;
	
	public LoadLevelImmediately()
	{
		// An empty default means Level must be set in the inspector before a scene can be loaded.
		Level = string.Empty;
	}
	
	public virtual void Start ()
	{
		Application.LoadLevel(Level);
	}

	public virtual void Main ()
	{		
	}
}
