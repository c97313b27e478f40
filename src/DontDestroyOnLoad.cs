/*
 * Keeps this component's GameObject alive when a new scene is loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class DontDestroyOnLoad : MonoBehaviour
{	
	public virtual void Start () 
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void Main ()
	{		
	}
}
