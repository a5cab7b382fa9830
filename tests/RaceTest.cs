/*
 * Plays races through Play's helpers: the grid and the countdown, lap and time labels, checkpoint
 * order, ranking, pause, and the end screen with its buttons and unlocks. Checkpoints are crossed
 * with Pass and Laps, which teleport a kart onto each gate and run a frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTest : Play
{
	[Fact]
	public void RaceStartsOnTheGridAfterTheCountdown()
	{
		Race("Médio", "Bunny");
		Assert.Equal("Level_01", Application.loadedLevelName);
		Assert.Equal(1, LocalPlayerData.level);
		// Bunny's kart is expected on grid slot [0, 2], compared in x and z to three decimals.
		Assert.Equal(LocalPlayerData.vetPosIni[0, 2].x, Kart.transform.position.x, 3);
		Assert.Equal(LocalPlayerData.vetPosIni[0, 2].z, Kart.transform.position.z, 3);
		Assert.Equal("Bunny(Clone)", Driver.char_Mesh_1.name);
		Assert.Same(Driver.char_Mesh_1, Camera.main.GetComponent<SmoothFollow>().target);
		for (int slot = 1; slot <= 5; slot++)
		{
			Assert.Equal(slot, LocalPlayerData.vetPlayers[slot].GetComponent<Player>().chId);
			// Each racer's chId equals its slot, and every slot except 2 is expected to carry the
			// carIA2 AI component.
			Assert.Equal(slot != 2, LocalPlayerData.vetPlayers[slot].GetComponent<carIA2>() != null);
		}

		GUIText countdown = GameObject.Find("GameController").GetComponent<GUIText>();
		AudioSource beep = GameObject.Find("GameController").GetComponent<AudioSource>();
		// Right after the scene opens the countdown reads "3", and one second later "2" with the
		// bip01 clip. About 3 s from the start it reads "Go" with bip02, and both the player and
		// AI 1 have started.
		Assert.Equal("3", countdown.text);
		Seconds(1);
		Assert.Equal("2", countdown.text);
		Assert.Equal("bip01", beep.clip.name);
		Assert.False(Driver.raceStarted);
		Seconds(2.1f);
		Assert.Equal("Go", countdown.text);
		Assert.Equal("bip02", beep.clip.name);
		Assert.True(Driver.raceStarted);
		Assert.True(LocalPlayerData.vetPlayers[1].GetComponent<Player>().raceStarted);
		Seconds(2);
		Assert.Equal("Volta: 1/3", GameObject.Find("Voltas").GetComponent<GUIText>().text);
		Assert.Equal("00:02", GameObject.Find("Tempo").GetComponent<GUIText>().text);
		Largada.raceTime = 59.6f;
		Frames(1);
		// The race time is set just under sixty seconds, and one frame later the label is expected
		// to read "01:00".
		Assert.Equal("01:00", GameObject.Find("Tempo").GetComponent<GUIText>().text);
	}

	[Fact]
	public void CheckpointsInOrderCountLapsAndThePlayersFinishEndsTheRace()
	{
		Race();
		Go();
		racer_checkpoints racer = Kart.GetComponent<racer_checkpoints>();
		// After gates 0 and 1, the kart is on lap 1 and the next gate expected is 2. Passing 0, 3
		// and 1 out of order leaves it at 2, and 2, 3, 0 closes the lap.
		Pass(Kart, 0, 1);
		Assert.Equal(1, racer.currentLap);
		Assert.Equal(2, racer.currentCheckpoint);
		Pass(Kart, 0, 3, 1);
		Assert.Equal(2, racer.currentCheckpoint);
		Pass(Kart, 2, 3, 0);
		Assert.Equal(2, racer.currentLap);
		Assert.Equal("Volta: 2/3", GameObject.Find("Voltas").GetComponent<GUIText>().text);

		// Two more full laps plus gate 0 make three laps, which ends the race for the player.
		Laps(Kart, 2);
		Assert.True(racer.raceComplete);
		Assert.True(Largada.finished);
		Assert.Same(Kart.transform, Largada.finalGrid[0]);
		Assert.Equal(Largada.tempoString, Largada.finalTimes[0]);
		Assert.False(Driver.raceStarted);
		Assert.NotNull(GameObject.Find("EndScreen(Clone)"));
	}

	[Fact]
	public void RankingOrdersRacersAndNamesThePlayersPlace()
	{
		Race("Fácil", "Jo");
		Rank rank = GameObject.FindWithTag("Rank").GetComponent<Rank>();
		GUIText place = GameObject.Find("Posicao").GetComponent<GUIText>();
		Go();
		// After three gates the player leads, and the screen line after "1º" is its avatar; five
		// avatars are drawn, one for each racer.
		Pass(Kart, 0, 1, 2);
		Assert.Same(Kart, rank.position[0]);
		Assert.Equal("1º", place.text);
		Assert.Equal("avatar Jo", Engine.screen[Engine.screen.IndexOf("1º") + 1]);
		Assert.Equal(5, Engine.screen.Count(s => s.StartsWith("avatar ")));
	}

	[Fact]
	public void RankingKeepsTiesApartAndSkipsMissingRacers()
	{
		Race();
		Rank rank = GameObject.FindWithTag("Rank").GetComponent<Rank>();
		// Two karts on the same spot must still take two different places.
		LocalPlayerData.vetPlayers[2].transform.position = LocalPlayerData.vetPlayers[1].transform.position;
		Frames(1);
		Assert.Equal(5, rank.position.Distinct().Count(p => p != null));

		Object.Destroy(LocalPlayerData.vetPlayers[3]);
		Frames(2);
		// Once a racer is destroyed, four places remain, the last is null, and only four avatars
		// are drawn.
		Assert.Equal(4, rank.position.Count(p => p != null));
		Assert.Null(rank.position[4]);
		Assert.Equal(4, Engine.screen.Count(s => s.StartsWith("avatar ")));
	}

	[Fact]
	public void EscapePausesAndResumesAndBackGoesToTheMenu()
	{
		Race();
		PauseController pause = GameObject.FindWithTag("GameController").GetComponent<PauseController>();
		// Escape pressed before the countdown ends is expected to do nothing.
		Engine.Press("Escape");
		Frames(1);
		Assert.False(pause.paused);
		Go();
		Engine.Press("Escape");
		Frames(2);
		Assert.True(pause.paused);
		Assert.Equal(0, Time.timeScale);
		Vector3 stopped = LocalPlayerData.vetPlayers[1].transform.position;
		Seconds(1);
		// While paused, timeScale is 0 and an AI kart does not move for a whole second.
		Assert.Equal(stopped, LocalPlayerData.vetPlayers[1].transform.position);
		Assert.True(Shows("Jogo Pausado"));
		Engine.Press("Escape");
		Frames(1);
		Assert.Equal(1, Time.timeScale);

		Engine.Press("Escape");
		Frames(1);
		Click("Voltar para o menu");
		// Leaving for the menu from the pause screen is expected to restore a timeScale of 1.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseIsRefusedAfterTheFinish()
	{
		Race();
		Go();
		Laps(Kart, 3);
		Engine.Press("Escape");
		Frames(1);
		// After the player finishes, Escape leaves timeScale at 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AWinShowsTheStandingsAndUnlocksTheNextTrack()
	{
		Race("Fácil", "Alfa");
		Go();
		Laps(Kart, 3);
		Assert.Null(GameObject.FindWithTag("Rank"));
		Assert.Null(GameObject.FindWithTag("PowerUpGUI"));
		Assert.True(Shows("Parabéns! Você ficou em 1º Lugar! Compartilhe"));
		int first = Engine.screen.IndexOf("1º");
		Assert.Equal(new[] { "avatar Alfa", "Alfa", Largada.finalTimes[0] }, Engine.screen.Skip(first + 1).Take(3));
		// Racers who have not finished are listed as "????" with a time of "--:--".
		Assert.Equal(new[] { "2º", "avatar ????", "????", "--:--" }, Engine.screen.Skip(first + 4).Take(4));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Click("Facebook");
		Assert.Contains("facebook.com/share", Engine.calls.Single());

		// The last three clicks check the end-screen buttons: the next track, a replay of the same
		// track, and a return to character selection.
		Click("ProximaPista >");
		Assert.Equal("Level_02", Application.loadedLevelName);
		Go();
		Laps(Kart, 3);
		Click("Repetir");
		Assert.Equal("Level_02", Application.loadedLevelName);
		Go();
		Laps(Kart, 3);
		Click("Escolher Personagem");
		Assert.Equal("CharacterSelection", Application.loadedLevelName);
	}

	[Fact]
	public void NextTrackNeedsAFirstPlaceAndATrackBelowNine()
	{
		Race();
		Go();
		// AI 1 finishes first, so the player is second: no next-track button appears and the saved
		// level stays at 1.
		Laps(LocalPlayerData.vetPlayers[1], 3);
		Laps(Kart, 3);
		Assert.True(Shows("Que pena! Você ficou em 2º Lugar! Tente novamente"));
		Assert.False(Shows("ProximaPista >"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));

		// Starting from a saved level of 9, a first place still shows "Repetir" but no next-track
		// button.
		PlayerPrefs.SetInt("level", 9);
		Race();
		Assert.Equal("Level_09", Application.loadedLevelName);
		Go();
		Laps(Kart, 3);
		Assert.True(Shows("Parabéns! Você ficou em 1º Lugar! Compartilhe"));
		Assert.True(Shows("Repetir"));
		Assert.False(Shows("ProximaPista >"));
	}
}
