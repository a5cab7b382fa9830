/*
 * Walks the menu scenes through Play's helpers. The checks cover the saved track read on load, the
 * calls made by the site and share buttons (in Engine.calls), the sound and language buttons,
 * character choice, and the Bloqueado dialog and MBGoToMenu screens built by hand. The last test
 * checks that only one MenuMusic object survives going back and forth.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTest : Play
{
	[Fact]
	public void MainMenuReadsTheSavedTrackAndLeadsOnOrOut()
	{
		StartGame();
		Assert.Equal(1, LocalPlayerData.maxLevelPlayed);
		Assert.Equal(14, LocalPlayerData.vetModels.Length);
		Click("Mais Jogos");
		Click("Facebook");
		Click("Twitter");
		// Engine.calls keeps the calls in click order, so index 0 is the games button, 1 is
		// Facebook and 2 is Twitter.
		Assert.Equal(3, Engine.calls.Count);
		Assert.Contains("ixvovan", Engine.calls[0]);
		Assert.Contains("facebook.com/share", Engine.calls[1]);
		Assert.Contains("twitter.com", Engine.calls[2]);
		Click("Jogar!");
		Assert.Equal("DifficultySelection", Application.loadedLevelName);

		// The saved "level" is changed while another scene is open; returning to MainMenu is
		// expected to read it again, giving 4.
		PlayerPrefs.SetInt("level", 4);
		Click("< Voltar");
		Assert.Equal(4, LocalPlayerData.maxLevelPlayed);
	}

	[Fact]
	public void OverlayGoesBackMutesAndSwitchesLanguage()
	{
		StartGame();
		Click("Jogar!");
		Click("Som: ligado");
		Assert.True(LocalPlayerData.mute);
		Assert.Equal(0, AudioListener.volume);
		Click("Som: desligado");
		Assert.False(LocalPlayerData.mute);
		// Muting sets the listener volume to 0, and unmuting sets it to 100.
		Assert.Equal(100, AudioListener.volume);

		Click("Bandeira: English");
		Assert.True(Shows("Select Difficulty"));
		Assert.True(Shows("< Back"));
		Click("Bandeira: Português");
		Assert.True(Shows("Escolha a Dificuldade"));

		Click("< Voltar");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CharacterSelectionSetsTheCharacterAndLoadsTheUnlockedTrack()
	{
		Race("Fácil", "Alfa");
		Assert.Equal(1, LocalPlayerData.chId);
		Assert.Equal("Level_01", Application.loadedLevelName);
		// With a saved level of 3, the same path loads Level_03 instead of Level_01. Alfa is
		// expected to give chId 1, and Porkly chId 4.
		PlayerPrefs.SetInt("level", 3);
		Race("Fácil", "Porkly");
		Assert.Equal(4, LocalPlayerData.chId);
		Assert.Equal("Level_03", Application.loadedLevelName);
	}

	[Fact]
	public void WebsiteButtonOpensTheSite()
	{
		StartGame();
		Click("ixvovan");
		Assert.Equal("window.open('http://www.ixvovan.example')", Engine.calls.Single());
	}

	[Fact]
	public void BlockedDialogCallsOutAndCloses()
	{
		StartGame();
		// The dialog is built by hand in MainMenu with a skin from Scenes.Skin, whose "Site" label
		// becomes the button clicked below.
		new GameObject("Bloqueado").AddComponent<Bloqueado>().lockSkin = Scenes.Skin("bloqueado", "Site");
		Frames(1);
		Assert.True(Shows("Disponível apenas em"));
		Click("Site");
		Assert.Contains("ixvovan", Engine.calls.Single());
		Click("Voltar");
		Assert.False(Shows("Disponível apenas em"));
		Assert.Null(GameObject.Find("Bloqueado"));
	}

	[Fact]
	public void ScreenChainReplacesTheScreenAndGoesToTheMenu()
	{
		StartGame();
		Click("Jogar!");
		MBGoToMenu chain = new GameObject("Tela1").AddComponent<MBGoToMenu>();
		chain.MB = Scenes.Prefab("Tela2").transform;
		chain.MB.gameObject.AddComponent<MBGoToMenu>();
		// NextTela is expected to spawn the MB prefab and remove Tela1 within a frame; the clone's
		// GoToMainMenu then reloads MainMenu.
		chain.NextTela();
		Frames(1);
		Assert.Null(GameObject.Find("Tela1"));
		GameObject.Find("Tela2(Clone)").GetComponent<MBGoToMenu>().GoToMainMenu();
		Frames(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyTheFirstMenuMusicLivesOn()
	{
		StartGame();
		GameObject first = GameObject.FindWithTag("MenuMusic");
		for (int i = 0; i < 2; i++)
		{
			Click("Jogar!");
			Click("< Voltar");
		}
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// After two round trips, exactly one live object has the MenuMusic tag, and it is the
		// object found on the first load.
		Assert.Single(Engine.Live(), go => go.CompareTag("MenuMusic"));
		Assert.Same(first, GameObject.FindWithTag("MenuMusic"));
	}
}
