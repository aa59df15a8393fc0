/*
 * Starts the game on the title screen and checks where Play leads at different level values, for
 * both title screen components. The scene name is read after PlayerLoop.Run lets the curtain or
 * fade finish.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void PlayAtLevelOneGoesToTheStory()
	{
		Host.Fresh();
		// The language is set before Boot so the title screen picks the Chinese logo as it starts.
		Application.systemLanguage = SystemLanguage.ChineseSimplified;
		using (Host.Boot())
		{
			indexScript title = Object.FindObjectOfType<indexScript>();
			Assert.Equal("logoCN", title.logo.spriteName);
			Assert.Equal(640, indexScript.cam.nativeResolutionHeight);
			title.play();
			PlayerLoop.Run(1.5f);
			Assert.Equal("story", Application.loadedLevelName);
		}
	}

	[Fact]
	public void PlayLaterGoesThroughTheCurtainToTheLoadingScene()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			Global.LevelNow = 3;
			indexScript title = Object.FindObjectOfType<indexScript>();
			Assert.Equal("logo", title.logo.spriteName);
			title.play();
			// With LevelNow at 3, Play sets the next scene to "maps" at once, and the loading
			// scene arrives only after the curtain, within four seconds.
			Assert.Equal("maps", loadingCamera.nextSense);
			PlayerLoop.Run(4f);
			Assert.Equal("loading", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("loadingCamera"));
			Host.NoErrors();
		}
	}

	[Fact]
	public void OlderTitleScreenPlaysThroughTheNguiCurtain()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			GameObject go = Host.Build("index", typeof(index));
			PlayerLoop.Run(0.1f);
			Global.LevelNow = 1;
			go.GetComponent<index>().play();
			// The older index screen routes level one to "gameSense" through loading.nextSense
			// rather than loadingCamera.
			Assert.Equal("gameSense", loading.nextSense);
			PlayerLoop.Run(1.5f);
			Assert.Equal("loading", Application.loadedLevelName);
			Host.NoErrors();
		}
	}
}
