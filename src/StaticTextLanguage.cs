/*
 * Sets this object's text to the Russian or English string from the saved Language int, on start
 * and, if UpdateInRuntime, every fixed step.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticTextLanguage : MonoBehaviour
{
	public bool UpdateInRuntime;

	public string Russian;

	public string English;

	public TextTypeEnum Type;

	public StaticTextLanguage()
	{
	}

	public virtual void Start()
	{
		UpdateLanguage();
	}

	public virtual void FixedUpdate()
	{
		if (UpdateInRuntime) UpdateLanguage();
	}

	public virtual void UpdateLanguage()
	{
		// Only the int 1 selects Russian here. Any other value, including none saved, shows
		// English.
		if (1 == PlayerPrefs.GetInt("Language", 0)) {
			if (TextTypeEnum.GUI_Text == Type) guiText.text = Russian;
			// Type picks which of the two text components is written. A Type matching neither
			// leaves the text as it is.
			if (TextTypeEnum.Text_Mesh == Type) ((TextMesh)GetComponent(typeof(TextMesh))).text = Russian;
		} else {
			if (TextTypeEnum.GUI_Text == Type) guiText.text = English;
			if (TextTypeEnum.Text_Mesh == Type) ((TextMesh)GetComponent(typeof(TextMesh))).text = English;
		}
	}

	public virtual void Main()
	{
	}
}
