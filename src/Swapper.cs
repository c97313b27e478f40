/*
 * Swaps two groups of objects on click, acting on press or, with OnUp, on release. Reusable mode
 * toggles each object's active state. Otherwise it deactivates First and activates Second. When a
 * GUI texture is present, the button's color is changed while it is held.
 */
using System;
using UnityEngine;

[Serializable]
public class Swapper : MonoBehaviour
{
	public GameObject[] First;

	public GameObject[] Second;

	public bool OnUp;

	public bool Reusable;

	public bool HighlightIfGUI;

	public Color HighlightColor;

	private Color StartingColor;

	public int FirstArrayCounter;

	public int SecondArrayCounter;

	public Swapper()
	{
	}

	public virtual void Start()
	{
		if (guiTexture) StartingColor = guiTexture.color;
	}

	public virtual void OnMouseDown()
	{
		if (!OnUp) {
			// Both arrays are walked together until both counters reach their end. With First 3
			// and Second 1, the loop runs three times and Second is handled only in the first.
			while (FirstArrayCounter < First.Length || SecondArrayCounter < Second.Length) {
				if (Reusable) {
					if (FirstArrayCounter < First.Length) {
						// The toggle reads activeInHierarchy, so a child under an inactive parent
						// reads as off and is switched on.
						First[FirstArrayCounter].SetActive(!First[FirstArrayCounter].activeInHierarchy);
						FirstArrayCounter++;
					}
					if (SecondArrayCounter < Second.Length) {
						Second[SecondArrayCounter].SetActive(!Second[SecondArrayCounter].activeInHierarchy);
						SecondArrayCounter++;
					}
				} else {
					if (FirstArrayCounter < First.Length) {
						First[FirstArrayCounter].SetActive(false);
						FirstArrayCounter++;
					}
					if (SecondArrayCounter < Second.Length) {
						Second[SecondArrayCounter].SetActive(true);
						SecondArrayCounter++;
					}
				}
			}
			// Both counters end at their array lengths, so both reset to 0 and the next click
			// walks the arrays again from the start.
			if (FirstArrayCounter == First.Length || SecondArrayCounter == Second.Length) {
				if (FirstArrayCounter == First.Length) FirstArrayCounter = 0;
				if (SecondArrayCounter == Second.Length) SecondArrayCounter = 0;
			}
		}
		// The highlight is set on press whatever OnUp is, and OnMouseUp restores the color.
		if (HighlightIfGUI) guiTexture.color = HighlightColor;
	}

	public virtual void OnMouseUp()
	{
		if (OnUp) {
			// This repeats the press logic for buttons that act on release.
			while (FirstArrayCounter < First.Length || SecondArrayCounter < Second.Length) {
				if (Reusable) {
					if (FirstArrayCounter < First.Length) {
						First[FirstArrayCounter].SetActive(!First[FirstArrayCounter].activeInHierarchy);
						FirstArrayCounter++;
					}
					if (SecondArrayCounter < Second.Length) {
						Second[SecondArrayCounter].SetActive(!Second[SecondArrayCounter].activeInHierarchy);
						SecondArrayCounter++;
					}
				} else {
					if (FirstArrayCounter < First.Length) {
						First[FirstArrayCounter].SetActive(false);
						FirstArrayCounter++;
					}
					if (SecondArrayCounter < Second.Length) {
						Second[SecondArrayCounter].SetActive(true);
						SecondArrayCounter++;
					}
				}
			}
			if (FirstArrayCounter == First.Length || SecondArrayCounter == Second.Length) {
				if (FirstArrayCounter == First.Length) FirstArrayCounter = 0;
				if (SecondArrayCounter == Second.Length) SecondArrayCounter = 0;
			}
		}
		if (HighlightIfGUI) guiTexture.color = StartingColor;
	}

	public virtual void Main()
	{
	}
}
