/*
 * Checks the screen helpers and tools one behaviour at a time. These are GUI placement and text
 * helpers measured against the host's screen size, a pointer drag clamped to bounds, the FPS
 * counter, hover and press highlights, a texture tool whose PNG output is read back with
 * StbImageSharp, and the bone visualizer's debug lines. Each test builds its objects, runs
 * Host.Frame or sends mouse messages, and asserts on what the component wrote.
 */
using System.IO;
using StbImageSharp;
using UnityEngine;
using Xunit;

public class ToolTests : SceneTest
{
	[Fact]
	public void GuiLayoutFollowsTheScreen()
	{
		GameObject panel = Make("Panel");
		// The panel is inactive while GUIScreenPosition is set up, so its fields are set before it
		// first wakes.
		panel.SetActive(false);
		GUITexture texture = panel.AddComponent<GUITexture>();
		GUIScreenPosition place = panel.AddComponent<GUIScreenPosition>();
		place.screenPosX = place.screenSizeX = 0.25f;
		place.screenPosY = place.screenSizeY = 0.5f;
		panel.SetActive(true);
		// On the default 1024 × 768 screen, 0.25 × 1024 = 256 and 0.5 × 768 = 384 give the
		// position and size.
		Assert.Equal(new Rect { x = 256, y = 384, width = 256, height = 384 }, texture.pixelInset);
		// With Dynamic set, the next frame re-reads the screen: the 2048 width makes the texture
		// 0.25 × 2048 = 512 wide.
		place.Dynamic = true;
		Screen.width = 2048;
		GUIText title = panel.AddComponent<GUIText>();
		GUITextSize size = panel.AddComponent<GUITextSize>();
		size.Size = 10;
		GUITextFields fields = panel.AddComponent<GUITextFields>();
		fields.Strings = new[] { "a", "b" };
		TextMesh mesh = Make("Mesh").AddComponent<TextMesh>();
		GUITextFields meshFields = mesh.gameObject.AddComponent<GUITextFields>();
		meshFields.Strings = new[] { "c" };
		meshFields.TextType = TextTypeEnum.Text_Mesh;
		GameObject child = Make("Child", 1, 2, 3);
		child.transform.parent = panel.transform;
		child.AddComponent<KeepLocalPos>();
		Host.Frame();
		Assert.Equal(512, texture.pixelInset.width);
		Assert.Equal(7, title.fontSize);
		// GUITextFields writes each string followed by a newline, the last one included, to either
		// a GUIText or a TextMesh.
		Assert.Equal("a\nb\n", title.text);
		Assert.Equal("c\n", mesh.text);
		// KeepLocalPos makes the child's local x follow the panel's x scale, so 1 becomes 2 while
		// y and z stay.
		panel.transform.localScale = new Vector3(2, 1, 1);
		Host.Frame();
		Assert.Equal(new Vector3(2, 2, 3), child.transform.localPosition);
	}

	[Fact]
	public void GuiElementFollowsThePointerWhileInsideItsBounds()
	{
		GameObject knob = Make("Knob", 0.5f, 0.5f);
		knob.AddComponent<GUITexture>();
		GUITExtureDrag drag = knob.AddComponent<GUITExtureDrag>();
		drag.SyncX = drag.SyncY = true;
		drag.MaxX = drag.MaxY = 0.9f;
		// The press is at the screen centre, matching the knob at (0.5, 0.5).
		Input.mousePosition = new Vector3(512, 384, 0);
		knob.SendMessage("OnMouseDown");
		Input.mousePosition = new Vector3(768, 192, 0);
		Host.Frame();
		// 768/1024 and 192/768 put the knob at (0.75, 0.25).
		AssertNear(new Vector3(0.75f, 0.25f, 0), knob.transform.position);
		Input.mousePosition = new Vector3(1000, 192, 0);
		Host.Frame();
		// 1000 pixels is about 0.98 of the width, past MaxX 0.9, so the knob does not move.
		Assert.Equal(0.75f, knob.transform.position.x, 4);
		Input.mousePosition = new Vector3(800, 192, 0);
		Host.Frame();
		// Back inside the bounds, the knob follows the pointer again.
		Assert.Equal(800 / 1024f, knob.transform.position.x, 4);
	}

	[Fact]
	public void FpsShowsTheFrameRateEveryInterval()
	{
		GUIText text = Make("Fps").AddComponent<GUIText>();
		text.gameObject.AddComponent<FPS>();
		Time.timeScale = 0.5f;
		// At time scale 0.5 the readout after 51 frames is still 50 FPS, written with three
		// digits.
		Host.Frame(51);
		Assert.Equal("050 FPS", text.text);
		// An FPS without a GUIText on its object disables itself.
		FPS alone = Make("Alone").AddComponent<FPS>();
		Host.Frame();
		Assert.False(alone.enabled);
	}

	[Fact]
	public void HighlightsTintOnHoverAndPressAndRestoreTheColour()
	{
		GameObject gui = Make("Gui");
		GUITexture texture = gui.AddComponent<GUITexture>();
		gui.AddComponent<HighlightButton>().PushSound = new AudioClip();
		GameObject text = Make("Text");
		Material textMaterial = text.AddComponent<GUIText>().material;
		text.AddComponent<HighlightText>();
		GameObject mesh = Make("Mesh");
		Material meshMaterial = mesh.AddComponent<Renderer>().material;
		mesh.AddComponent<HighlightText>().TextType = TextTypeEnum.Text_Mesh;
		GameObject model = Make("Model");
		Material modelMaterial = model.AddComponent<Renderer>().material;
		model.AddComponent<HighlightButton>().ButtonType = ButtonTypeEnum.InGameButton;
		// Each kind of highlight (GUI texture, GUI text, text mesh and in-game model) goes yellow
		// on hover and blue on press. It returns to its first colour on release or on leaving.
		foreach (var (go, color) in new (GameObject, System.Func<Color>)[] {
			(gui, () => texture.color), (text, () => textMaterial.color), (mesh, () => meshMaterial.color), (model, () => modelMaterial.color) }) {
			Color before = color();
			go.SendMessage("OnMouseEnter");
			Assert.Equal(Color.yellow, color());
			go.SendMessage("OnMouseDown");
			Assert.Equal(Color.blue, color());
			go.SendMessage("OnMouseUp");
			Assert.Equal(before, color());
			go.SendMessage("OnMouseEnter");
			go.SendMessage("OnMouseExit");
			Assert.Equal(before, color());
		}
		// A PushSound gives the button an AudioSource that played on press and does not play on
		// awake; HighlightText adds none.
		Assert.True(gui.audio.isPlaying && !gui.audio.playOnAwake);
		Assert.Null(text.audio);
	}

	private static Texture2D Texture(int width, params Color[] pixels)
	{
		// Height is the pixel count divided by the width, so the number of rows comes from the
		// array length.
		Texture2D texture = new Texture2D(width, pixels.Length / width, TextureFormat.ARGB32, false);
		texture.SetPixels(pixels);
		return texture;
	}

	[Fact]
	public void AlphaToolWritesTheColoursWithTheGreyscaleAsAlpha()
	{
		string file = Path.Combine(Application.dataPath, "..", "alpha-test.png");
		// Deleting first makes sure the file read below was written by this run.
		File.Delete(file);
		TextureAlphaAssign tool = Make("Tool").AddComponent<TextureAlphaAssign>();
		tool.TextureName = "alpha-test";
		tool.MainTexture = Texture(2, Color.red, Color.green);
		// White alpha keeps the red pixel opaque and black makes the green one fully transparent,
		// giving bytes 255,0,0,255 and 0,255,0,0.
		tool.TextureAlpha = Texture(2, new Color(1, 1, 1), new Color(0, 0, 0));
		Host.Frame();
		ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
		Assert.Equal(new byte[] { 255, 0, 0, 255, 0, 255, 0, 0 }, image.Data);
		File.Delete(file);
		// A 1 × 1 main texture against a 2 × 1 alpha texture writes no file.
		tool = Make("Mismatch").AddComponent<TextureAlphaAssign>();
		tool.TextureName = "alpha-test";
		tool.MainTexture = Texture(1, Color.red);
		tool.TextureAlpha = Texture(2, Color.red, Color.red);
		Host.Frame();
		Assert.False(File.Exists(file));
	}

	[Fact]
	public void BoneVisualizerDrawsEachBoneEveryStep()
	{
		BoneVisualizer bones = Make("Bones").AddComponent<BoneVisualizer>();
		Transform arm = Make("Arm", 0, 1, 0).transform;
		arm.rotation = Quaternion.Euler(0, 0, 90);
		bones.Bones = new[] { arm };
		bones.BoneLengths = new[] { 2f };
		bones.BoneColors = new[] { Color.red };
		// The offsets lie on local z, which the z rotation leaves unchanged, so the line ends sit
		// 0.5 either side of the arm in z.
		bones.BoneStartLocalOffsets = new[] { new Vector3(0, 0, 0.5f) };
		bones.BoneEndLocalOffsets = new[] { new Vector3(0, 0, -0.5f) };
		// Each of the two frames holds a single line, which shows the lines are redrawn each step
		// rather than piling up.
		for (int step = 0; step < 2; step++) {
			Host.Frame();
			var line = Assert.Single(Debug.lines);
			AssertNear(new Vector3(-1, 1, 0.5f), line.start);
			// The two ends lie 2 apart in x, matching BoneLengths, centred on the arm at x 0 and
			// height 1.
			AssertNear(new Vector3(1, 1, -0.5f), line.end);
			Assert.Equal(Color.red, line.color);
		}
	}
}
