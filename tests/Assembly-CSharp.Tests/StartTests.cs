/*
 * Loads the splash scene and checks it is still shown at 0.2 s, then by 0.7 s has handed over to
 * an active main menu with no camera left.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashFadesIntoTheMainMenu()
	{
		Scenes.Reset();
		Scenes.Run("load Splash", "wait 0.2");
		Assert.Equal("Splash", Application.loadedLevelName);

		Scenes.Run("wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains("Loaded level MainMenu", Scenes.log);
		Assert.True(Scenes.Get("MainMenu").GetComponent<Hideable>().Active());
		Assert.Null(Scenes.Get("Camera"));
	}
}
