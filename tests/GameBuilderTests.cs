/*
 * Drives _GameBuilder through whole frames. A fresh builder gets three base URLs and three
 * developer keys, and the tests check which flagged pair it settles on and when it asks for the
 * intro scene. They also check what its keys do to full screen, the debug view and the settings
 * menu, and whether an isiPadManager layout survives for the builder's screen size.
 */
using UnityEngine;
using Xunit;

public class GameBuilderTests : Scene
{
	static _GameBuilder Builder(bool bigscreen = false)
	{
		_GameBuilder builder = Add<_GameBuilder>("GameBuilder");
		builder.bigscreen = bigscreen;
		// Only the first two entries are flagged, so the last flagged one is the second entry, not
		// the last in the array.
		builder.baseURLS = new[] {
			new _GameBuilder.BaseURLS { URL = "http://localhost/a/", usethis = true },
			new _GameBuilder.BaseURLS { URL = "http://localhost/b/", usethis = true },
			new _GameBuilder.BaseURLS { URL = "http://localhost/c/" } };
		builder.developerKeys = new[] {
			new _GameBuilder.DeveloperKey { key = "A", usethis = true },
			new _GameBuilder.DeveloperKey { key = "B", usethis = true },
			new _GameBuilder.DeveloperKey { key = "C" } };
		return builder;
	}

	[Fact]
	public void StartTakesTheLastFlaggedUrlAndKeyAndAsksForTheIntroAfterTwoAndAHalfSeconds()
	{
		_GameBuilder builder = Builder();
		// 2.4 seconds rounds to 120 frames of 20 ms and the later 0.2 seconds adds 10 more, so the
		// intro request must come between 2.4 and 2.6 seconds.
		Frames(2.4f);
		Assert.Same(builder, _GameBuilder.instance);
		Assert.Equal("http://localhost/b/", GameController.baseUrl);
		Assert.Equal("B", builder.publicDeveloperKey);
		Assert.Empty(Application.levelsAsked);
		Frames(0.2f);
		Assert.Equal(new[] { "IntroScene" }, Application.levelsAsked);
	}

	[Fact]
	public void KeysFlipFullScreenToggleTheDebugViewAndLoadSettingsWithControl()
	{
		_GameBuilder builder = Builder();
		DebugViewController debug = builder.gameObject.AddComponent<DebugViewController>();
		debug.view = new GameObject("DebugView");
		debug.view.SetActive(false);
		GameObject other = new GameObject("Other");
		Frames();
		bool fullScreen = Screen.fullScreen;
		Press(KeyCode.F);
		Assert.Equal(!fullScreen, Screen.fullScreen);
		// Each Press holds the keys for one frame and then releases them for another, so two
		// Control+A presses show the view and then hide it again.
		Press(KeyCode.LeftControl, KeyCode.A);
		Assert.True(DebugViewController.instance.visible);
		Assert.True(debug.view.activeSelf);
		Press(KeyCode.LeftControl, KeyCode.A);
		Assert.False(debug.view.activeSelf);
		// Q alone must do nothing. With Control it asks for the settings menu and removes the
		// other object, while the builder stays.
		Press(KeyCode.Q);
		Assert.Empty(Application.levelsAsked);
		Assert.Contains(other, PlayerLoop.objects);
		Press(KeyCode.LeftControl, KeyCode.Q);
		Assert.Equal(new[] { "SettingsMenu" }, Application.levelsAsked);
		Assert.True(Alive(builder));
		Assert.DoesNotContain(other, PlayerLoop.objects);
	}

	[Theory]
	[InlineData(true, true, true)]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	[InlineData(false, false, true)]
	public void IpadManagerKeepsOnlyTheLayoutForItsScreen(bool bigscreen, bool isForIpad, bool kept)
	{
		// The layout is kept exactly when the builder's bigscreen matches the manager's isForIpad.
		Builder(bigscreen);
		Frames();
		GameObject layout = new GameObject("Layout");
		// The object is inactive while the component is added, so isForIpad is set before the
		// component starts on reactivation.
		layout.SetActive(false);
		layout.AddComponent<isiPadManager>().isForIpad = isForIpad;
		layout.SetActive(true);
		Frames();
		Assert.Equal(kept, PlayerLoop.objects.Contains(layout));
		Assert.Equal(kept, layout.activeSelf);
	}
}
