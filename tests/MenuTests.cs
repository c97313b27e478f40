/*
 * Drives the menu behaviours through the test host. Objects come from Make, mouse handlers run at
 * once through Click, keys go through the fake Input, and Host.Frame advances time. After each
 * step the tests check active states, PlayerPrefs values, transforms and texts. Loaded sets a
 * component's fields before its first wake, as a scene load does. Set and AssertKept build and
 * check the two candidate sets handed to the start-up selectors.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// SendMessage calls the named handler immediately, with no frame in between, so a test can
	/// assert right after a click. Callers pass OnMouseUp or OnMouseUpAsButton where the behaviour
	/// reacts to a release.
	/// </summary>
	private static void Click(Component target, string message = "OnMouseDown")
	{
		target.gameObject.SendMessage(message);
	}

	// An object that first wakes once its fields are set, as a scene loads it.
	private static T Loaded<T>(GameObject go, System.Action<T> set) where T : Component
	{
		// Unity delays Awake for a component added to an inactive object until the object is
		// activated, so the lambda's fields are in place when it first wakes.
		go.SetActive(false);
		T component = go.AddComponent<T>();
		set(component);
		// Activating here runs the wake with the fields already set.
		go.SetActive(true);
		return component;
	}

	[Fact]
	public void PauseMenuShowsSetsTheTimeScaleAndClearsEveryWinOnEachClick()
	{
		MenuShower shower = Make("Shower").AddComponent<MenuShower>();
		shower.Menu = Make("Menu");
		shower.Menu.SetActive(false);
		// Escape toggles the menu: the first press shows it and the second hides it.
		Input.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(shower.Menu.activeInHierarchy);
		// Releasing between the presses makes the second one a new key-down instead of a held key.
		Input.Release(KeyCode.Escape);
		Input.Press(KeyCode.Escape);
		Host.Frame();
		Assert.False(shower.Menu.activeInHierarchy);

		// Game time and physics steps follow the buttons' time scale: pause, then resume.
		GameManager counter = Make("Manager").AddComponent<GameManager>();
		counter.Get = true;
		TimeScaleOnMouse button = Make("Button").AddComponent<TimeScaleOnMouse>();
		// Each pair is a time scale and the expected growth of Counter over two frames. At scale 1
		// it grows 0.04, so 0.02 a frame; 0.5 halves that to 0.02 over two frames, and 0 stops it.
		foreach (var (scale, step) in new[] { (0.5f, 0.02f), (0f, 0f), (1f, 0.04f) }) {
			button.TimeScale = scale;
			Click(button, "OnMouseUp");
			float before = counter.Counter;
			Host.Frame(2);
			Assert.Equal(before + step, counter.Counter, 4);
		}

		// Two PlayerHealth objects, with opponent IDs 0 and 1, exist in the scene when ClearDeaths
		// is clicked.
		for (int id = 0; id < 2; id++) Make("Health").AddComponent<PlayerHealth>().OpponentID = id;
		ClearDeaths clear = Make("Clear").AddComponent<ClearDeaths>();
		// Running twice with different counts checks that every click clears both keys, not only
		// the first.
		foreach (var wins in new[] { 3, 4 }) {
			PlayerPrefs.SetInt("Player0Deaths", wins);
			PlayerPrefs.SetInt("Player1Deaths", wins);
			Click(clear);
			Assert.Equal(0, PlayerPrefs.GetInt("Player0Deaths") + PlayerPrefs.GetInt("Player1Deaths"));
		}
	}

	[Fact]
	public void SwapperSwapsOnPressOrToggleOnRelease()
	{
		Swapper swapper = Make("Swapper").AddComponent<Swapper>();
		GUITexture texture = swapper.gameObject.AddComponent<GUITexture>();
		texture.color = Color.green;
		swapper.First = new[] { Make("First") };
		swapper.Second = new[] { Make("Second"), Make("Third") };
		// Second[0] starts hidden and Second[1] shown, so after the swap both must be shown, and
		// later both hidden.
		swapper.Second[0].SetActive(false);
		swapper.HighlightIfGUI = true;
		swapper.HighlightColor = Color.red;
		// One frame runs first so the swapper has started before the first click; its GUITexture
		// is green at that point.
		Host.Frame();
		// With default settings the press swaps at once: First hides, Second shows, and the
		// texture takes HighlightColor. The release only restores the green.
		Click(swapper);
		Assert.False(swapper.First[0].activeInHierarchy);
		Assert.True(swapper.Second[0].activeInHierarchy && swapper.Second[1].activeInHierarchy);
		Assert.Equal(Color.red, texture.color);
		Click(swapper, "OnMouseUp");
		Assert.Equal(Color.green, texture.color);
		// With OnUp and Reusable both set, the press no longer swaps and the release swaps back,
		// so a swapper may switch more than once.
		swapper.OnUp = swapper.Reusable = true;
		Click(swapper);
		// First is still hidden from the earlier swap, which shows that the press changed nothing.
		Assert.False(swapper.First[0].activeInHierarchy);
		Click(swapper, "OnMouseUp");
		Assert.True(swapper.First[0].activeInHierarchy);
		Assert.False(swapper.Second[0].activeInHierarchy || swapper.Second[1].activeInHierarchy);
	}

	[Fact]
	public void SettingBarsScaleWithTheDragAndSaveTheirValue()
	{
		// A stored 50 out of MaxValue 100 gives the bar a loaded scale of 0.5.
		PlayerPrefs.SetFloat("BloodAmount", 50);
		GameObject bar = Make("Bar");
		BarMove move = bar.AddComponent<BarMove>();
		move.Sensitivity = 0.002f;
		BarValueSet value = Loaded<BarValueSet>(bar, v => {
			v.Bar = move;
			v.MaxValue = 100;
			v.Prefs = "BloodAmount";
			v.IndicatorSt = "%";
			v.Indicator = Make("Indicator").AddComponent<TextMesh>();
		});
		Assert.Equal(0.5f, bar.transform.localScale.x);
		// Position x is five times the scale here: 2.5 at 0.5, and 3 at 0.6 below.
		Assert.Equal(2.5f, bar.transform.localPosition.x);
		BarMoveExternal handle = Make("Handle").AddComponent<BarMoveExternal>();
		handle.Bar = move;
		Screen.width = 900;
		Input.mousePosition = new Vector3(100, 0, 0);
		Host.Frame();
		// The handle is pressed with the pointer at x 100, so the move to 200 below is a 100-pixel
		// drag.
		Click(handle);
		Input.mousePosition = new Vector3(200, 0, 0);
		Host.Frame();
		// On a 900-wide screen the 100-pixel drag adds 0.1 to the scale, half of Sensitivity times
		// pixels (0.2). The stored value becomes 0.6 × 100 = 60, and the indicator shows it
		// followed by IndicatorSt.
		Assert.Equal(0.6f, bar.transform.localScale.x, 4);
		Assert.Equal(3, bar.transform.localPosition.x, 4);
		Assert.Equal(60, PlayerPrefs.GetFloat("BloodAmount"), 3);
		Assert.Equal("60%", value.Indicator.text);

		// On a narrow screen the applied step is larger than the raw one: 0.08 would pass, 0.12 not.
		Screen.width = 300;
		// The scale is set directly so that the step from the 40-pixel move below lands either
		// under or over 1.
		bar.transform.localScale = new Vector3(0.9f, 1, 1);
		Input.mousePosition = new Vector3(240, 0, 0);
		Host.Frame();
		Assert.Equal(0.9f, bar.transform.localScale.x, 4);
		// After the release, moving the pointer back to 0 leaves the scale alone, because the drag
		// ends on mouse up.
		Click(handle, "OnMouseUp");
		Input.mousePosition = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.Equal(0.9f, bar.transform.localScale.x, 4);
	}

	[Fact]
	public void SliderSavesTheValueOfItsPosition()
	{
		// With Max 2, the stored 0.5 is placed at x 0.5 when the slider loads, so position x and
		// value coincide here.
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		SettingSliderValueSet slider = Loaded<SettingSliderValueSet>(Make("Slider"), s => {
			s.Max = 2;
			s.Prefs = "MusicVolume";
			s.IndicatorBuff = 100;
			s.Indicator = Make("Indicator").AddComponent<GUIText>();
		});
		Assert.Equal(0.5f, slider.transform.position.x);
		// Moving the slider by hand stands for a drag. The next frame saves x as the volume and
		// shows 1.5 × IndicatorBuff 100 as 150.
		slider.transform.position = new Vector3(1.5f, 0, 0);
		Host.Frame();
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal("150", slider.Indicator.text);
	}

	[Fact]
	public void FullScreenTogglesOnReleaseAndAfterEscape()
	{
		ResolutionSet set = Make("FullScreen").AddComponent<ResolutionSet>();
		Material material = set.gameObject.AddComponent<Renderer>().material;
		set.Tex = new Texture();
		set.CheckTex = new Texture();
		// With no stored choice, the first frame sets full screen at width 1920 and shows
		// CheckTex.
		Host.Frame();
		Assert.True(Screen.fullScreen && Screen.width == 1920);
		Assert.Equal(set.CheckTex, material.mainTexture);
		// The release switches to a 960 × 540 window, stores 0 and shows Tex.
		Click(set, "OnMouseUp");
		Assert.False(Screen.fullScreen);
		Assert.Equal(960, Screen.width);
		Assert.Equal(540, Screen.height);
		// The default of 1 makes the check fail if the key was never written.
		Assert.Equal(0, PlayerPrefs.GetInt("FullScreen", 1));
		Assert.Equal(set.Tex, material.mainTexture);

		// SwitchFullScreen reacts to Escape being pressed and released.
		Make("Switch").AddComponent<SwitchFullScreen>();
		Input.Press(KeyCode.Escape);
		Input.Release(KeyCode.Escape);
		// Fifty frames after Escape the screen is still windowed. The next frame restores full
		// screen and stores 1, so the switch waits out that delay.
		Host.Frame(50);
		Assert.False(Screen.fullScreen);
		Host.Frame();
		Assert.True(Screen.fullScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("FullScreen"));
	}

	[Fact]
	public void LanguageSwitchSavesTheChoiceAndTextsFollowIt()
	{
		// Language is stored here as a string; the first frame gives the label the Russian text
		// and font.
		PlayerPrefs.SetString("Language", "Russian");
		LanguageSwitch language = Make("Language").AddComponent<LanguageSwitch>();
		GUIText label = Make("Label").AddComponent<GUIText>();
		GUITextLanguage text = label.gameObject.AddComponent<GUITextLanguage>();
		text.RussianText = "Бой";
		text.EnglishText = "Fight";
		text.RussianFont = new Font();
		text.EnglishFont = new Font();
		Host.Frame();
		Assert.Equal("Бой", label.text);
		Assert.Equal(text.RussianFont, label.font);
		Click(language);
		// ChangeText is cleared after the click but before the frame. The text therefore keeps its
		// Russian value while the font still follows the new choice, so the text update happens in
		// the frame and can be turned off.
		text.ChangeText = false;
		Host.Frame();
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
		Assert.Equal("Бой", label.text);
		Assert.Equal(text.EnglishFont, label.font);
	}

	[Fact]
	public void StaticLanguageSwitchRefreshesEveryText()
	{
		StaticTextLanguage onGui = Make("Gui").AddComponent<StaticTextLanguage>();
		onGui.gameObject.AddComponent<GUIText>();
		StaticTextLanguage onMesh = Make("Mesh").AddComponent<StaticTextLanguage>();
		TextMesh mesh = onMesh.gameObject.AddComponent<TextMesh>();
		// onGui keeps the default text type, which the test pairs with a GUIText; onMesh is
		// switched to Text_Mesh.
		onMesh.Type = TextTypeEnum.Text_Mesh;
		foreach (var t in new[] { onGui, onMesh }) {
			t.Russian = "Выход";
			t.English = "Exit";
		}
		StaticLanguageSwitch language = Make("Language").AddComponent<StaticLanguageSwitch>();
		// With no stored choice, the first frame shows English.
		Host.Frame();
		Assert.Equal("Exit", mesh.text);
		// A click stores Language as the integer 1 and updates every StaticTextLanguage at once,
		// without a frame. A second click goes back to English.
		Click(language);
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal("Выход", onGui.guiText.text);
		Assert.Equal("Выход", mesh.text);
		Click(language);
		Assert.Equal("Exit", onGui.guiText.text);
	}

	[Fact]
	public void MenuCameraGlidesToTheChosenTargetAndIntoTheGame()
	{
		Camera eye = Make("Camera").AddComponent<Camera>();
		MenuSmoothCamera smooth = eye.gameObject.AddComponent<MenuSmoothCamera>();
		smooth.Target = Make("Title").transform;
		smooth.Speed = 10;
		smooth.FOV = 30;
		CameraTargetSet settings = Make("SettingsButton").AddComponent<CameraTargetSet>();
		settings.MainCamera = smooth;
		settings.Target = Make("Settings", 0, 0, 10).transform;
		settings.Speed = 20;
		settings.ExtraNear = true;
		// ExtraNear takes effect on the release itself: the near plane is 0.02 before any frame
		// runs.
		Click(settings, "OnMouseUp");
		Assert.Equal(0.02f, eye.nearClipPlane);
		// 150 frames bring the camera onto the new target at (0, 0, 10) and its field of view to
		// FOV 30.
		Host.Frame(150);
		AssertNear(new Vector3(0, 0, 10), eye.transform.position);
		Assert.Equal(30, eye.fov, 2);
		CameraTargetSet intro = Make("Intro").AddComponent<CameraTargetSet>();
		intro.MainCamera = smooth;
		intro.Target = Make("Credits").transform;
		intro.Speed = 10;
		// Timed 0.11 delays the switch: after five frames the target is unchanged, and on the
		// sixth it becomes Credits.
		intro.Timed = 0.11f;
		Host.Frame(5);
		Assert.Equal(settings.Target, smooth.Target);
		Host.Frame();
		Assert.Equal(intro.Target, smooth.Target);
		// Setting the target back by hand and running ten more frames shows that the timed switch
		// fires only once.
		smooth.Target = settings.Target;
		Host.Frame(10);
		Assert.Equal(settings.Target, smooth.Target);

		TransferToGame play = Make("Play").AddComponent<TransferToGame>();
		play.MainCamera = eye;
		play.CamTransform = Make("Ring", 0, 2, -5).transform;
		play.LoadingText = Make("Loading");
		play.LoadingText.SetActive(false);
		// DontDestroyOnLoad keeps the loading text alive through the scene load, so it can be
		// asserted afterwards.
		Object.DontDestroyOnLoad(play.LoadingText);
		play.SmoothTime = 0.2f;
		play.SceneName = "Fight";
		Click(play, "OnMouseUp");
		// The loop runs until a level is loaded and is bounded at 300 frames, so a stuck transfer
		// fails the asserts instead of hanging.
		for (int i = 0; i < 300 && Application.loadedLevelName == null; i++) Host.Frame();
		// After the transfer the smooth camera is disabled, the camera sits within 0.1 of
		// CamTransform, Fight is loaded, the loading text is shown and the Play object is gone.
		// Assert.False on a Unity object checks that it was destroyed.
		Assert.False(smooth.enabled);
		Assert.True(Vector3.Distance(eye.transform.position, play.CamTransform.position) < 0.1f);
		Assert.Equal("Fight", Application.loadedLevelName);
		Assert.True(play.LoadingText.activeInHierarchy);
		Assert.False(play.gameObject);
	}

	[Fact]
	public void MenuButtonsLoadOpenAndQuit()
	{
		// LoadLevelImmediately loads on its first frame, while LoadLevel waits for the release.
		Make("Start").AddComponent<LoadLevelImmediately>().Level = "Menu";
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		LoadLevel load = Make("Load").AddComponent<LoadLevel>();
		load.Level = "Fight";
		Click(load, "OnMouseUp");
		Assert.Equal("Fight", Application.loadedLevelName);
		OpenURLOnClick link = Make("Link").AddComponent<OpenURLOnClick>();
		link.URL = "http://localhost/";
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		// The console is redirected so the URL written by the link click can be read back.
		System.Console.SetOut(output);
		Click(link, "OnMouseUpAsButton");
		// Quit reacts to the default OnMouseDown and sets the host's Application.quit flag.
		Click(Make("Quit").AddComponent<QuitApplicationOnMouse>());
		// The console is restored before asserting, so a failing assert does not leave it
		// redirected.
		System.Console.SetOut(console);
		Assert.Contains("http://localhost/", output.ToString());
		Assert.True(Application.quit);
	}

	// Objects and behaviours for the two sets: a shown object and an enabled behaviour each.
	private static Component[] Set(string name)
	{
		// The behaviour starts disabled and the object active. After the frame, a kept set has
		// both active and enabled, while a dropped set has neither.
		MenuShower behaviour = Make(name + "Behaviour").AddComponent<MenuShower>();
		behaviour.enabled = false;
		return new Component[] { Make(name).transform, behaviour };
	}

	private static void AssertKept(Component[] set, bool kept)
	{
		Assert.Equal(kept, set[0].gameObject.activeInHierarchy);
		// The bool cast is false for a destroyed component, so a set counts as dropped whether its
		// behaviour was destroyed or only left disabled.
		Assert.Equal(kept, (bool)set[1] && ((MonoBehaviour)set[1]).enabled);
	}

	[Fact]
	public void FirstLoadKeepsTheSetForThisLaunch()
	{
		foreach (var loadNow in new[] { true, false, false }) {
			// Host.Reset clears the scene but the PlayerPrefs file stays, so the Load count
			// carries from one launch to the next and ends at 3.
			Host.Reset();
			FirstLoad first = Make("FirstLoad").AddComponent<FirstLoad>();
			first.LoadComponents = Set("Intro");
			first.RegularComponents = Set("Menu");
			first.TargetLoads = new[] { false, true, false };
			first.AddLoad = true;
			Host.Frame();
			// Only the first launch keeps the Intro set; the later ones keep the Menu set.
			AssertKept(first.LoadComponents, loadNow);
			AssertKept(first.RegularComponents, !loadNow);
		}
		Assert.Equal(3, PlayerPrefs.GetInt("Load"));
	}

	[Fact]
	public void HandheldCheckKeepsTheSetForTheDevice()
	{
		foreach (var device in new[] { DeviceType.Handheld, DeviceType.Desktop }) {
			Host.Reset();
			// The device type is set before the check wakes. Each run keeps exactly the set
			// matching that type and drops the other.
			SystemInfo.deviceType = device;
			HandheldCheck check = Make("Check").AddComponent<HandheldCheck>();
			check.HandheldComponents = Set("Touch");
			check.DesktopComponents = Set("Mouse");
			Host.Frame();
			AssertKept(check.HandheldComponents, device == DeviceType.Handheld);
			AssertKept(check.DesktopComponents, device == DeviceType.Desktop);
		}
	}

	[Fact]
	public void MusicPlaysOverLevelLoadsOnTheFirstMenuLoadOnly()
	{
		// The source starts at volume 0, so reaching this low stored value shows that it takes the
		// stored volume.
		PlayerPrefs.SetFloat("MusicVolume", 0.005f);
		AudioSource music = Make("Music").AddComponent<AudioSource>();
		music.volume = 0;
		music.gameObject.AddComponent<MusicAtFirstLoad>();
		Make("Keeper").AddComponent<DontDestroyOnLoad>();
		GameObject menu = Make("Menu");
		// After six frames the music plays at the stored volume.
		Host.Frame(6);
		Assert.True(music.isPlaying);
		Assert.Equal(0.005f, music.volume, 4);
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		// Loading the menu scene applies the new stored volume at once and destroys the plain Menu
		// object. Only the two behaviours created here, the music's and the keeper's, remain.
		Application.LoadLevel("Menu");
		Host.Frame();
		Assert.Equal(0.5f, music.volume);
		Assert.False(menu);
		Assert.Equal(2, ((MonoBehaviour[])Object.FindObjectsOfType(typeof(MonoBehaviour))).Length);

		// A second music object in the same run stays silent: only the first menu load starts
		// music.
		AudioSource again = Make("Music").AddComponent<AudioSource>();
		again.gameObject.AddComponent<MusicAtFirstLoad>();
		Host.Frame();
		Assert.False(again.isPlaying);
		// Quitting resets the stored MenuTempLoadCount to 0.
		Application.Quit();
		Assert.Equal(0, PlayerPrefs.GetInt("MenuTempLoadCount"));
	}
}
