/*
 * Scales the GUIText font with screen height, once at Start and every frame while Dynamic is set.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITextSize : MonoBehaviour
{
	public float	Size;
	public bool		Dynamic;
	
	public virtual void Start () 
	{
		// Works out to Size squared times height over 10000: Size 10 at height 1000 gives 10, and
		// Size 0 gives 0.
		guiText.fontSize = (int) (Size * (Screen.height / (10000.0f / Size)));
	}
	
	public virtual void Update () 
	{
		if (Dynamic == true)
			guiText.fontSize = (int) (Size * (Screen.height / (10000.0f / Size)));
	}

	public virtual void Main ()
	{		
	}
}
