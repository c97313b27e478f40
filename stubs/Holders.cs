// A stand-in for the Unity engine, which is not available here: cameras, and rendering, sound and
// GUI components as plain holders of their values; nothing is drawn or played.
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float fov = 60;
		public float nearClipPlane = 0.3f;

		// From the camera's position through the pixel, perspective with fov over Screen.height.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)System.Math.Tan(fov * System.Math.PI / 360);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			// Unlike Unity, whose ray starts on the near plane, this ray starts at the camera's
			// own position; nearClipPlane is not read.
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1);
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { color = material.color, mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class GUIText : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public Material material = new Material();
	}

	public class GUITexture : Component
	{
		public Color color;
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public float pitch = 1;
		public bool playOnAwake = true;
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			// Only sets the flag: no sound plays, and isPlaying stays true, whereas in Unity it
			// turns false when the clip ends.
			isPlaying = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
	}

	public enum TextureFormat
	{
		ARGB32 = 5,
	}

	public class Texture2D : Texture
	{
		private Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public int width { get; private set; }
		public int height { get; private set; }

		// Row by row from the bottom, as the engine orders them.
		public Color[] GetPixels()
		{
			return (Color[])pixels.Clone();
		}

		public void SetPixels(Color[] colors)
		{
			pixels = (Color[])colors.Clone();
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			byte[] data = new byte[width * height * 4];
			for (int i = 0; i < pixels.Length; i++) {
				int at = ((height - 1 - i / width) * width + i % width) * 4;
				Color c = pixels[i];
				data[at] = Byte(c.r);
				data[at + 1] = Byte(c.g);
				data[at + 2] = Byte(c.b);
				data[at + 3] = Byte(c.a);
			}
			using (var stream = new MemoryStream()) {
				new ImageWriter().WritePng(data, width, height, ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray();
			}
		}

		private static byte Byte(float value)
		{
			return (byte)System.Math.Round(Mathf.Clamp01(value) * 255);
		}
	}

	public class ParticleEmitter : Component
	{
		public float maxEmission;
		public Particle[] particles = new Particle[0];
	}

	public struct Particle
	{
		public Vector3 position;
	}

	public class ParticleAnimator : Component
	{
		public Vector3 force;
	}
}
