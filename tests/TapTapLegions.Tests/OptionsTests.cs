/*
 * Checks the options pop-ups. Music and sound switches are stored under the MusicEff and SoundEff
 * save tags and applied to the game's audio source. A reset from the options gives a new UUID and
 * a new save.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void OptionsSwitchAndSaveMusicAndSound()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			indexScript title = Host.Find<indexScript>();
			title.doOpt();
			PlayerLoop.Run(0.5f);
			OptUI opt = Host.Find<OptUI>();
			opt.MusicBtn();
			opt.SoundBtn();
			PlayerLoop.Run(0.1f);
			// With both switches off, both saved values are false and the volume is 0.
			Assert.False(ES2.Load<bool>(Host.Save("MusicEff")));
			Assert.False(ES2.Load<bool>(Host.Save("SoundEff")));
			Assert.Equal(0.0f, AudioSourceScript.Audiolib.GetComponent<AudioSource>().volume, 2);
			opt.MusicBtn();
			Assert.True(ES2.Load<bool>(Host.Save("MusicEff")));
			// Turning music back on also puts the map music clip back.
			Assert.Equal(AudioSourceScript.Audiolib.map_music, AudioSourceScript.Audiolib.GetComponent<AudioSource>().clip);
			opt.closeTit();
			PlayerLoop.Run(0.5f);
			Assert.Null(Host.Find<OptUI>());
			Assert.False(indexScript.isui);

			// The older index screen's sound switch works on the same key, so it flips sound back
			// to true.
			GameObject older = Host.Build("index", typeof(index));
			older.GetComponent<index>().SoundBtn();
			Assert.True(ES2.Load<bool>(Host.Save("SoundEff")));
			Host.NoErrors();
		}
	}

	[Fact]
	public void ResetMakesANewUuidAndAFreshSave()
	{
		Host.Fresh();
		using (Host.Boot())
		{
			string before = Global.UUID;
			Global.LevelNow = 9;
			// Saves LevelNow 9 so that the reset visibly returns it to 1.
			ES2.Save(9, Host.Save("LevelNow"));
			new GameObject("OptBtn", typeof(OptBtn)).GetComponent<OptBtn>().OnClick();
			PlayerLoop.Run(0.5f);
			Host.Find<OptUI>().restgmae();
			PlayerLoop.Run(0.5f);
			Host.Find<ResetGameTit>().doreset();
			PlayerLoop.Run(0.5f);
			Assert.NotEqual(before, Global.UUID);
			// The new UUID is also stored in PlayerPrefs.
			Assert.Equal(Global.UUID, PlayerPrefs.GetString("UUID"));
			Assert.Equal(1, ES2.Load<int>(Host.Save("LevelNow")));
			// The reset save starts with 8 lives.
			Assert.Equal("8", Global.GetItems10(ItemsEnum.Life));
			Assert.Null(Host.Find<ResetGameTit>());
			ResetOKTit ok = Host.Find<ResetOKTit>();
			Assert.NotNull(ok);
			ok.close();
			PlayerLoop.Run(0.5f);
			Assert.Null(Host.Find<ResetOKTit>());
			Host.NoErrors();
		}
	}
}
