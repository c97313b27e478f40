/*
 * Builds a PNG from two same-size textures: red, green and blue come from MainTexture and alpha
 * from TextureAlpha's brightness. It writes the result beside the project's data folder when the
 * scene starts. Mismatched sizes only print a message.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TextureAlphaAssign : MonoBehaviour
{
	public string TextureName;

	public string PathForTexture;

	public Texture2D MainTexture;

	public Texture2D TextureAlpha;

	public TextureAlphaAssign()
	{
		TextureName = "Texture";
	}

	public virtual void Start()
	{
		// The sizes must match because pixels are paired by index across the two arrays.
		if (MainTexture.width == TextureAlpha.width && MainTexture.height == TextureAlpha.height) {
			Texture2D combined = new Texture2D(MainTexture.width, MainTexture.height, TextureFormat.ARGB32, false);
			Color[] mainPixels = MainTexture.GetPixels();
			Color[] alphaPixels = TextureAlpha.GetPixels();
			Color[] resultPixels = new Color[mainPixels.Length];
			for (int i = 0; i < mainPixels.Length; i++) {
				// A white pixel in TextureAlpha gives alpha 1, black gives 0, and greys fall
				// between.
				resultPixels[i] = new Color(mainPixels[i].r, mainPixels[i].g, mainPixels[i].b, alphaPixels[i].grayscale);
			}
			combined.SetPixels(resultPixels);
			combined.Apply();
			// The path is the data folder's parent plus PathForTexture, TextureName and ".png".
			// PathForTexture therefore needs a trailing slash to name a folder.
			System.IO.File.WriteAllBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.dataPath, "/../"), PathForTexture), TextureName), ".png"), combined.EncodeToPNG());
		} else {
			MonoBehaviour.print("Texture sizes mismatch!");
		}
	}

	public virtual void Main()
	{
	}
}
