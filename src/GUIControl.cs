/*
 * Turns this object into a touch button for a Controls component, either a GUI texture or an
 * in-game renderer depending on ButtonType. While a touch stays on it, the button shows PushCol
 * and calls walk or attack on Control. Every fixed step the original color is restored, so the
 * pushed color shows only while touch events keep arriving.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIControl : MonoBehaviour
{
	public bool Press;

	public bool IsAttack;

	public bool IsForward;

	public Controls Control;

	public ButtonTypeEnum ButtonType;

	public Color PushCol;

	private Color StartingCol;

	public GUIControl()
	{
		PushCol = Color.blue;
	}

	public virtual void Start()
	{
		if (Control.enabled) {
			// The color is saved only when Control is enabled at start, and FixedUpdate restores
			// it later.
			if (ButtonTypeEnum.GUI_Button == ButtonType) StartingCol = guiTexture.color;
			if (ButtonType == ButtonTypeEnum.InGameButton) StartingCol = renderer.material.color;
		}
	}

	public virtual void OnTouchStay()
	{
		if (Control.enabled) {
			if (ButtonTypeEnum.GUI_Button == ButtonType) guiTexture.color = PushCol;
			if (ButtonType == ButtonTypeEnum.InGameButton) renderer.material.color = PushCol;
			if (!IsAttack) {
				if (IsForward) Control.Forwards(); else Control.Backwards();
			} else Control.PrimaryAction();
		}
	}

	public virtual void OnTouchUp()
	{
		// Releasing the button clears the attack limiter so the next touch can attack again.
		Control.ActionLimiter = 0;
	}

	public virtual void OnTouchDown()
	{
	}

	public virtual void FixedUpdate()
	{
		if (Control.enabled) {
			if (ButtonTypeEnum.GUI_Button == ButtonType) guiTexture.color = StartingCol;
			if (ButtonType == ButtonTypeEnum.InGameButton) renderer.material.color = StartingCol;
		}
	}

	public virtual void Main()
	{
	}
}
