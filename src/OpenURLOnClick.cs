using System;
using UnityEngine;

/// <summary>
/// Opens URL when a click is released over this object.
/// </summary>
[Serializable]
public class OpenURLOnClick : MonoBehaviour
{
	public string	URL;
	
	public OpenURLOnClick()
	{
		URL = string.Empty;
	}
	
	public virtual void OnMouseUpAsButton () 
	{
		Application.OpenURL(URL);
	}

	public virtual void Main ()
	{		
	}
}
