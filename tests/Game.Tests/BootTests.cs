/*
 * SceneZero places a GUITexture button at screen point (0.5, 0.3) with firstSceneInutilManager and
 * runs three frames; a tap on it asks for level "1", and a tap at (0.1, 0.9) asks for nothing even
 * after ten more frames.
 */
using UnityEngine;
using Xunit;

public class BootTests : Stage
{
	GUITexture SceneZero()
	{
		Place("Loading");
		GameObject button = Place("simpleButton");
		GUITexture texture = Button(button, 0.5f, 0.3f);
		Add<firstSceneInutilManager>(button).simpleButton = texture;
		Host.Frames(3);
		return texture;
	}

	[Fact]
	public void TapOnTheFirstSceneButtonAsksForLevelOne()
	{
		SceneZero();
		Host.Tap(ScreenAt(0.5f, 0.3f));
		Assert.Equal(new[] { "1" }, Device.levelsAsked);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void TapOutsideTheFirstSceneButtonAsksForNothing()
	{
		SceneZero();
		Host.Tap(ScreenAt(0.1f, 0.9f));
		Host.Frames(10);
		Assert.Empty(Device.levelsAsked);
	}
}
