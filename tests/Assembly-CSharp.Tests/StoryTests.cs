/*
 * Checks screen-effect and menu-helper components built from Scenes.Run object commands: the
 * ScreenFade overlay, the Splash_v2 story steps, TutorialText fades, the VersionText label, touch
 * swipes driving a ScrollingContainer, and iOS_AutoRotate. Tests advance game time with wait
 * commands and read renderer colours, positions, the log and the GUI draw calls recorded in
 * GUI.drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	static Renderer R(string __name) => Scenes.Get(__name).GetComponent<Renderer>();

	[Fact]
	public void ScreenFadeRunsItsHandlerOnceAndKeepsItsBarThroughALoad()
	{
		Scenes.Reset();
		Scenes.Run("object Cam Camera ScreenFade", "wait 0.1");
		ScreenFade f = Scenes.Get("Cam").GetComponent<ScreenFade>();
		int n = 0;
		// The fade-out handler runs once after its one second and leaves nothing drawn.
		f.FadeOut(() => n++);
		Scenes.Run("wait 1");
		Assert.Equal(1, n);
		Assert.Empty(GUI.drawn);
		f.FadeIn(() => n++, true, true);
		// Set halfway, the fade keeps drawing its bar at full alpha after the Game scene loads.
		Scenes.Run("set Cam.ScreenFade.progress 0.5", "load Game", "wait 0.1");
		Assert.Contains("DrawTexture (368, 514, 144, 40) 1x40 alpha 1.00", GUI.drawn);
		Scenes.Run("wait 1");
		Assert.Equal(2, n);
		// After the fade-in the handler has run a second time and the camera object is gone.
		Assert.Null(Scenes.Get("Cam"));
	}

	static BitmapText[] Story()
	{
		Scenes.Reset();
		// Two text holders, A and B, each get a BitmapText child; 1.1 s lets the story start.
		Scenes.Run("object Cam Camera ScreenFade", "object S Splash_v2", "object S/A SpriteImage MeshRenderer", "object S/A/T BitmapText",
			"object S/B SpriteImage MeshRenderer", "object S/B/T BitmapText", "set S.Splash_v2.cam Cam", "set S.Splash_v2._txt1 S/A",
			"set S.Splash_v2._txt2 S/B", "wait 1.1");
		return Scenes.Get("S").GetComponentsInChildren<BitmapText>();
	}

	[Fact]
	public void StorySplashShowsFadesShakesAndEnds()
	{
		BitmapText[] t = Story();
		Assert.Equal(new[] { "MR MELK LOVES TO PLAY", "HE NEEDS YOUR HELP" }, t.Select(x => x.Text));
		Scenes.Run("wait 1.7");
		// 1.7 s later, A's green channel has reached 1.
		Assert.Equal(1f, R("A").material.color.g, 4);
		Assert.Same(Game.Instance.SPRITES_TEXTURE, R("B").material.mainTexture);
		Scenes.Run("call Splash_v2.SetStep 2", "call Splash_v2.ShakeCamera 0.5", "wait 0.1");
		Assert.Equal(new[] { "KEEP THE BALLS BOUNCING", "SWIPE TO MAKE COMBOS" }, t.Select(x => x.Text));
		// The shake moves the camera; 0.5 s later it is back at zero.
		Assert.NotEqual(Vector3.zero, Scenes.Get("Cam").transform.position);
		Scenes.Run("wait 0.5");
		Assert.Equal(Vector3.zero, Scenes.Get("Cam").transform.position);
		// The full-screen texture is drawn from -10 to 1024 across and from -10 to 768 down.
		Assert.Contains("DrawTexture (-10, -10, 1034, 778) 1024x768 alpha 1.00", GUI.drawn);
		Scenes.Run("call Splash_v2.End", "wait 1");
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void StorySplashShowsNothingOfAnUnmarkedEntry()
	{
		try
		{
			// With entry 0 marked #fff no text is shown, and with entry 1 marked fff the second
			// text is left empty.
			AppConstants.Story[0].markColor = "#fff";
			Assert.All(Story(), x => Assert.Equal("", x.Text));
			AppConstants.Story[0].markColor = "#000";
			AppConstants.Story[1].markColor = "fff";
			Assert.Equal("", Story()[1].Text);
		}
		finally
		{
			// AppConstants.Story is static, so the marks are put back for the other story test.
			AppConstants.Story[0].markColor = "#000";
			AppConstants.Story[1].markColor = "000";
		}
	}

	[Fact]
	public void TutorialTextShowsFadesAnimatesAndHides()
	{
		Scenes.Reset();
		Scenes.Run("object Tut TutorialText", "object Tut/Text BitmapText MeshRenderer", "object Tut/Demo Animation",
			"set Tut.TutorialText.text Tut/Text", "set Tut.TutorialText.demoAnimation Tut/Demo", "active Tut/Demo false", "active Tut false", "wait 0.1");
		TutorialText tut = Scenes.Get("Tut").GetComponent<TutorialText>();
		tut.Show("Hi");
		Scenes.Run("wait 0.5");
		Assert.True(Scenes.Get("Tut").activeSelf);
		Assert.Equal("Hi", tut.text.Text);
		// Half a second into the fade the text is at about half alpha; by 1.1 s it is fully shown.
		Assert.InRange(R("Text").material.color.a, 0.4f, 0.6f);
		Scenes.Run("wait 0.6");
		Assert.Equal(1f, R("Text").material.color.a);
		tut.ShowAnim("Go", "swipe");
		Scenes.Run("wait 1.5");
		Assert.True(Scenes.Get("Demo").activeSelf);
		// ShowAnim turns the demo on, and the text then dims, reaching 0.5 by 3.2 s.
		Assert.InRange(R("Text").material.color.a, 0.8f, 0.95f);
		Scenes.Run("wait 1.7");
		Assert.Equal(0.5f, R("Text").material.color.a);
		Scenes.Run("call TutorialText.Hide");
		Assert.False(Scenes.Get("Tut").activeSelf);
	}

	[Fact]
	public void VersionTextShowsTheConfigElseTheBuildAndTheLog()
	{
		Scenes.Reset();
		Scenes.Run("object V UILabel VersionText", "set V.UILabel.text v", "wait 0.1");
		// Without a config text, the label shows its own text followed by the data path, the
		// version and the mode.
		Assert.Equal("v" + Application.dataPath + "/1.0 | Mode: Normal", Scenes.Get("V").GetComponent<UILabel>().text);
		Debug.Log("hello");
		Scenes.Run("wait 0.1");
		Assert.Contains(GUI.drawn, d => d.EndsWith("\"hello\""));
		Scenes.Reset();
		new TextAsset("config");
		Scenes.Run("object V UILabel VersionText", "wait 0.1");
		// With a config TextAsset, its text replaces the label and no VisualDebugLogger is added.
		Assert.Equal("config", Scenes.Get("V").GetComponent<UILabel>().text);
		Assert.Null(Scenes.Get("V").GetComponent<VisualDebugLogger>());
	}

	[Fact]
	public void TouchesAreShownSwipesLoggedAndFollowed()
	{
		Scenes.Reset();
		Scenes.Run("object Cam Camera", "object In InputSwipe TouchViz GUIDemo", "object L ScrollingContainer", "set L.ScrollingContainer.areaHeight 10",
			"set L.ScrollingContainer.maxDisplacement 100", "object L/A MeshRenderer", "object L/B MeshRenderer", "position L/B 0 -20 0",
			"set In.GUIDemo.toggleButton true", "call GUIDemo.OnToggleButton", "touch 100 200");
		// Screen y 200 is drawn at GUI y 568, that is 768 - 200.
		Assert.Contains("Label (100, 568, 200, 20) \"touch position: (100.0, 200.0)\"", GUI.drawn);

		// A downward drag scrolls B, below the top, into the area; an upward one scrolls back
		Scenes.Run("move 100 100");
		Assert.Equal(new[] { "Toggle on", "Swipe detected: InputSwipe+Swipe" }, Scenes.log.Distinct());
		ScrollingContainer c = Scenes.Get("L").GetComponent<ScrollingContainer>();
		Assert.Equal(5.208f, c.displacement, 3);
		Scenes.Run("wait 1");
		Assert.Equal(20.83f, c.displacement, 2);
		Assert.False(R("A").enabled);
		Assert.True(R("B").enabled);
		// B moved up by the displacement, -20 + 20.83 = 0.83, which brings it into the 10-high
		// area and hides A.
		Assert.Equal(0.83f, R("B").transform.localPosition.y, 2);

		Scenes.Run("release", "touch 100 100", "move 100 200", "wait 1");
		Assert.Equal(0f, c.displacement, 2);
		Assert.True(R("A").enabled);
		Assert.False(R("B").enabled);
		Assert.Equal(-20f, R("B").transform.localPosition.y, 2);

		// Switched off, the container follows no swipe
		Scenes.Run("release", "enabled L.ScrollingContainer false", "touch 100 200", "move 100 100", "release", "enabled L.ScrollingContainer true", "wait 1");
		Assert.Equal(0f, c.displacement, 2);
	}

	[Fact]
	public void AutoRotateKeepsOneInstanceAndFollowsTheDevice()
	{
		Scenes.Reset();
		iOS_AutoRotate.Init();
		iOS_AutoRotate.Init();
		Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		Scenes.Run("wait 0.1", "load Game", "wait 0.1");
		// Two Init calls and a scene load leave one instance.
		Assert.Single(Object.FindObjectsOfType(typeof(iOS_AutoRotate)));
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Input.deviceOrientation = DeviceOrientation.FaceUp;
		Scenes.Run("wait 0.1");
		// FaceUp is not a screen orientation, so the last one is kept.
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Input.deviceOrientation = DeviceOrientation.Portrait;
		Scenes.Run("wait 0.1");
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
	}
}
