/*
 * Declares two enums: one chooses between GUI text and text meshes, the other between GUI buttons
 * and in-game buttons.
 */
using UnityEngine;
using UnityScript;
public enum TextTypeEnum
{
	GUI_Text,
	Text_Mesh,
}

public enum ButtonTypeEnum
{
	GUI_Button,
	InGameButton,
}
