/*
 * Fills a GUIText or a TextMesh, picked by TextType, with every entry of Strings, each followed by
 * a line break. The text is appended to what the component already holds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class GUITextFields : MonoBehaviour
{
	public string[]		Strings;
	public TextTypeEnum	TextType;
	private int			StringCounter;
	
	public GUITextFields()
	{
		// Starts at -1 because the loop increments before reading, so the first string read is
		// index 0.
		StringCounter = -1;
	}
	
	public virtual void Start ()
	{
		while (StringCounter + 1 < Strings.Length) 
		{
			StringCounter++;
			
			if (TextType == TextTypeEnum.GUI_Text)
				guiText.text += Strings[StringCounter] + "\n";
	
			if (TextType == TextTypeEnum.Text_Mesh)
				(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text += Strings[StringCounter] + "\n";
		}
	}

	public virtual void Main ()
	{		
	}
}
