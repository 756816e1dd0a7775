/*
 * Tests for the main menu and its panels, driven through Scenes. Each test first starts a fresh
 * player (Reset, MainMenu or PlayAnimationAgain), then feeds host lines such as keys, waits,
 * calls, sets and touches. It then checks the events fired, the clips playing on the Sound object,
 * panel states and the loaded level. Events records the names of fired events in order, Playing
 * reads the AudioSources, and Panel finds an object's Hideable. The engine state is static and
 * shared, so the tests run one at a time, and PlayAnimationAgain rewrites a private static flag by
 * reflection before it reloads the splash.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// One shared list gets the name of every event among __names as it fires, so a test can
	/// compare the whole sequence in order.
	/// </summary>
	static List<string> Events(params string[] __names)
	{
		List<string> __fired = new List<string>();
		foreach (string __name in __names) GlobalEventManager.instance.SubscribeEvent(__name, delegate(string __e, object __p) { __fired.Add(__e); });
		return __fired;
	}

	static Hideable Panel(string __name)
	{
		return Scenes.Get(__name).GetComponent<Hideable>();
	}

	// The clips playing, each on its source
	static string[] Playing()
	{
		// The stub's isPlaying is set only by Play with a clip and cleared by Stop, and the names
		// come out in the order of the components on Sound, not the order the clips started.
		return System.Array.ConvertAll(System.Array.FindAll(Scenes.Get("Sound").GetComponents<AudioSource>(), s => s.isPlaying), s => s.clip.name);
	}

	[Fact]
	public void KeysDriveTheMainMenu()
	{
		Scenes.MainMenu();
		List<string> __fired = Events("MENU_MAIN_REQUEST", "MENU_RESUME");
		Scenes.Run("wait 0.5");
		// The expected y is worked out from Time.time after the wait and checked to 3 decimals;
		// for example, at Time.time = 1.5 it is 2·cos 6 ≈ 1.920.
		Assert.Equal(2 * Mathf.Cos(Time.time * 4.0f), Scenes.Get("Ball").transform.localPosition.y, 3);

		// (a set line typed with two spaces)
		Scenes.Run("key Escape", "set  MainMenu/Play.BitmapText.Text Continue", "key Space");
		// Escape and Space each fired exactly one of the two events, in that order, and the set
		// line between them fired neither.
		Assert.Equal(new[] { "MENU_MAIN_REQUEST", "MENU_RESUME" }, __fired);

		Scenes.Run("key S");
		Assert.Equal(new[] { "menuA" }, Playing());

		// Return presses the selected button: Quit, then Play
		Scenes.Run("set MainMenu/Play.BitmapText.Text Play", "key Return", "wait 0.1");
		Assert.Equal(new[] { "MENU_MAIN_REQUEST", "MENU_RESUME", "MENU_MAIN_REQUEST" }, __fired);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// After Play the manager kept from the menu takes the score
		Scenes.Run("key W", "key Return", "wait 0.1", "call ScoreManager.ReportScore 70");
		Assert.Equal("Game", Application.loadedLevelName);
		// Reset gave this test a fresh prefs file, so the 70 here can only come from the
		// ReportScore call.
		Assert.Equal(70, PlayerPrefs.GetInt(Constants.HIGHEST_SCORE_KEY));
	}

	[Fact]
	public void KeysAreIgnoredWhileTheMenuIsHidden()
	{
		Scenes.MainMenu();
		// With MainMenu hidden by StartInfoScreen, Return must not load Game, unlike the Return
		// after W in KeysDriveTheMainMenu.
		Scenes.Run("call MainMenuLogic.StartInfoScreen", "wait 0.1", "key Return", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Panel("MainMenu").Active());
		Assert.True(Panel("InfoScreen").Active());
	}

	[Fact]
	public void PanelsShowAndHideAlongTheirCurve()
	{
		Scenes.Reset();
		Scenes.Run("object Panel Hideable");
		Hideable __panel = Panel("Panel");
		// Keys at times 0 and 1 with flat tangents give a smoothstep from 1 to 0: at 0.5 the
		// factor is 0.25·(3−1) = 0.5, so the value is 1 − 0.5 = 0.5.
		__panel.move = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
		Scenes.Run("wait 0.5");
		Assert.Equal(Hideable.State.Shown, __panel.HideState);

		// Hidden it stands a screen's width to the side; it slides back in
		__panel.Hide(1.0f);
		Assert.Equal(Hideable.State.Hiding, __panel.HideState);
		Scenes.Run("wait 1");
		Assert.Equal(Hideable.State.Hidden, __panel.HideState);
		// 1024 is the stub Screen's default width, checked to whole units.
		Assert.Equal(1024, __panel.transform.localPosition.x, 0);

		__panel.Show(true);
		Scenes.Run("wait 0.1");
		Assert.True(__panel.Active());
		Assert.Equal(Hideable.State.Showing, __panel.HideState);
		// After 0.1 s of showing, the panel has left x = 1024 but not yet come below 1.
		Assert.InRange(__panel.transform.localPosition.x, 1, 1000);

		Scenes.MainMenu();
		// The property setters are called by name, and turning on OpenGameCenterPod afterwards
		// must hide the Social panel again.
		Scenes.Run("call MainMenuLogic.set_ShowSosial true", "wait 0.1");
		Assert.True(Panel("Social").Active());
		Scenes.Run("call MainMenuLogic.set_OpenGameCenterPod true", "wait 0.1");
		Assert.False(Panel("Social").Active());
	}

	[Fact]
	public void MenuButtonsStopMrMelkAndOpenTheirPanels()
	{
		Scenes.MainMenu();
		// The 2 s wait lets Mr Melk's menu animation start, so StartComboOverview has to turn Flex
		// off and take Head out of the flip book's animated sprites.
		Scenes.Run("wait 2", "call MainMenuLogic.StartComboOverview");
		Assert.False(Scenes.Get("Flex").GetComponent<Renderer>().enabled);
		Assert.DoesNotContain(Scenes.Get("Head").GetComponent<SpriteImage>(), StaticFlipBook.Instance.animatedSprites.Keys);

		Scenes.Run("wait 0.6");
		Assert.True(Panel("ComboOverview").Active());
		Assert.False(Panel("MainMenu").Active());
		// At 0.6 s after the call the button shows "1 / 0" and its InputButton is still off; by
		// 1.6 s it is on.
		Assert.Equal("1 / 0", Scenes.Get("FacebookButton").GetComponent<BitmapText>().Text);
		Assert.False(Scenes.Get("FacebookButton").GetComponent<InputButton>().enabled);
		Scenes.Run("wait 1");
		Assert.True(Scenes.Get("FacebookButton").GetComponent<InputButton>().enabled);

		Scenes.Run("call MainMenuLogic.StartMainMenu", "wait 0.1");
		Assert.True(Panel("MainMenu").Active());
		Assert.False(Panel("ComboOverview").Active());

		Scenes.Run("call MainMenuLogic.StartTutorial", "wait 0.1");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	static void PlayAnimationAgain(string __abTest)
	{
		// GetField gives null if the field is renamed, and SetValue then throws, failing the test
		// before any scene loads.
		typeof(MrMelk_MainMenu_Animation).GetField("_AnimationPlayed", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		Scenes.Reset();
		// ABTest is set after Reset because Reset points PlayerPrefs at a new file; an empty
		// string and "noanim" are the two values tried.
		PlayerPrefs.SetString("ABTest", __abTest);
		Scenes.Run("load Splash", "wait 1");
	}

	[Fact]
	public void MrMelkSpeaksAndDrinksOnTheFirstMenuOnly()
	{
		PlayAnimationAgain("");
		Renderer __flex = Scenes.Get("Flex").GetComponent<Renderer>();
		SpriteImage __head = Scenes.Get("Head").GetComponent<SpriteImage>();
		Assert.False(__head.enabled);
		Assert.Contains(__head, StaticFlipBook.Instance.animatedSprites.Keys);

		Scenes.Run("wait 1.5");
		Assert.True(__flex.enabled && __head.enabled);
		Assert.Equal(new[] { "DLG_MRMELK_MainMenuDialog1", "Mrmelk_drinking" }, Playing());
		Renderer __drink = Scenes.Get("Drink").GetComponent<Renderer>();
		// Counted from the splash load, the checks fall at 2.5 s, 8.5 s and 12.5 s: by 8.5 s Flex
		// and Head are off and Drink is on, and by 12.5 s Drink is off and Flex is back.
		Scenes.Run("wait 6");
		Assert.False(__flex.enabled || __head.enabled);
		Assert.True(__drink.enabled);
		Scenes.Run("wait 4");
		Assert.False(__drink.enabled);
		Assert.True(__flex.enabled);
		Assert.Equal(new[] { "DLG_MRMELK_MainMenuDialog1", "Mrmelk_drinking", "sfx_menu_mrmelk" }, Playing());

		// The flag is set now, so a second MainMenu load shows Head at once and plays no clip.
		Scenes.Run("load MainMenu", "wait 3");
		Assert.True(Scenes.Get("Head").GetComponent<SpriteImage>().enabled);
		Assert.Empty(Playing());

		// The flag is cleared again, yet with ABTest "noanim" Flex stays off and nothing plays.
		PlayAnimationAgain("noanim");
		Scenes.Run("wait 3");
		Assert.False(Scenes.Get("Flex").GetComponent<Renderer>().enabled);
		Assert.Empty(Playing());
	}

	[Fact]
	public void HandlersRemovedWhileSendingGoAfterTheEvent()
	{
		Scenes.Reset();
		GlobalEventManager __events = GlobalEventManager.instance;
		List<string> __calls = new List<string>();
		EventDispatcher.EventHandler __second = delegate(string __e, object __p) { __calls.Add("second"); };
		// The first handler removes itself and unsubscribes second during the send, yet second
		// still runs in that send and neither runs in the next, so removals take effect after the
		// current event.
		__events.SubscribeEvent("E", delegate(string __e, object __p) { __calls.Add("first"); __events.RemoveCurrentHandler(); __events.UnsubscribeEvent("E", __second); });
		__events.SubscribeEvent("E", __second);
		__events.SendEvent("E", null);
		__events.SendEvent("E", null);
		Assert.Equal(new[] { "first", "second" }, __calls);

		Hideable __shown = null;
		// The handler is subscribed and removed at once, so sending MAINMENU_SHOW with the panel
		// as payload must leave __shown null.
		Hideable.HideDelegate __handler = delegate(Hideable __h) { __shown = __h; };
		Scenes.Run("object Panel Hideable");
		__events.SubscribeEvent("MAINMENU_SHOW", __handler);
		__events.UnsubscribeEvent("MAINMENU_SHOW", __handler);
		__events.SendEvent("MAINMENU_SHOW", Panel("Panel"));
		Assert.Null(__shown);
	}

	[Fact]
	public void KeysBlinkAndAnEmptyComboOverviewHidesTheStartScreen()
	{
		Scenes.Reset();
		// The blinking renderer is on at 0.2 s and off at 0.7 s.
		Scenes.Run("object Key MeshRenderer KeyBlink", "wait 0.2");
		Renderer __key = Scenes.Get("Key").GetComponent<Renderer>();
		Assert.True(__key.enabled);
		Scenes.Run("wait 0.5");
		Assert.False(__key.enabled);

		Scenes.MainMenu();
		// The set lines point comboOverview at the ComboOverview object and scrollingContrainer at
		// Keys itself, and with nothing to list the MainMenu panel is hidden.
		Scenes.Run("object Keys KeyboardComboOverview ScrollingContainer AudioSource",
			"set Keys.KeyboardComboOverview.comboOverview ComboOverview",
			"set Keys.KeyboardComboOverview.scrollingContrainer Keys", "wait 0.1");
		Assert.False(Panel("MainMenu").Active());

		int __scrolled = 0;
		Scenes.Get("Keys").GetComponent<ScrollingContainer>().scrollHandler += delegate(ScrollingContainer __c) { __scrolled++; };
		// A touch at y 100 dragged to 150 and released must raise scrollHandler exactly once.
		Scenes.Run("touch 10 100", "move 10 150", "release");
		Assert.Equal(1, __scrolled);
	}
}
