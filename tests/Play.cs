using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada teste começa com o motor vazio e os dados do jogador como no arranque.
public abstract class Play
{
	protected Play()
	{
		// The static player data carries over between tests, so it is reset here; test
		// parallelization is disabled for the same reason.
		Engine.Reset();
		LocalPlayerData.level = 0;
		LocalPlayerData.maxLevelPlayed = 0;
		LocalPlayerData.lingua = 1;
		LocalPlayerData.difficulty = 2;
		LocalPlayerData.mute = false;
		LocalPlayerData.chId = 0;
		LocalPlayerData.multiplayer = false;
		LocalPlayerData.vetPlayers = new GameObject[6];
	}

	// Como o exemplo: as cenas registadas e o jogo a começar no MainMenu.
	protected static void StartGame()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		// Two frames let the loaded menu run before the first Click or check.
		Frames(2);
	}

	// Do menu à corrida: Jogar, a dificuldade e a personagem, como o jogador.
	protected static void Race(string difficulty = "Médio", string character = "Mike")
	{
		StartGame();
		Click("Jogar!");
		Click(difficulty);
		Click(character);
	}

	/// <summary>
	/// 3.2 s covers the countdown, which shows "Go" after 3.1 s.
	/// </summary>
	protected static void Go() { Seconds(3.2f); }

	protected static GameObject Kart { get { return LocalPlayerData.vetPlayers[LocalPlayerData.chId]; } }
	protected static Player Driver { get { return Kart.GetComponent<Player>(); } }
	protected static Largada Largada { get { return GameObject.FindWithTag("GameController").GetComponent<Largada>(); } }

	// Leva o kart ao checkpoint i e deixa o trigger acontecer.
	protected static void Pass(GameObject kart, params int[] checkpoints)
	{
		Transform[] gates = GameObject.FindWithTag("Checkpoints_Source").GetComponent<Checkpoints_Source>().checkpointsArray;
		foreach (int i in checkpoints)
		{
			kart.transform.position = gates[i].position;
			Frames(1);
		}
	}

	protected static void Laps(GameObject kart, int laps)
	{
		// Each lap is gates 0 to 3 in order. A final pass over gate 0 closes the last lap, so 3
		// laps visit 13 gates.
		for (int i = 0; i < laps; i++) Pass(kart, 0, 1, 2, 3);
		Pass(kart, 0);
		Frames(2);
	}

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	/// <summary>
	/// Rounds down to whole frames. A duration shorter than one step runs no frame.
	/// </summary>
	protected static void Seconds(float s) { Frames((int)(s / Engine.step)); }

	// Clica como o jogador: o botão responde no frame seguinte.
	protected static void Click(string text)
	{
		// Buttons appear as "[id] text", and the text must be the whole label. First throws when
		// the label is missing, which fails the test.
		string line = Engine.screen.First(s => s.StartsWith("[") && s.EndsWith("] " + text));
		Engine.Click(int.Parse(line.Substring(1, line.IndexOf(']') - 1)));
		Frames(2);
	}

	protected static bool Shows(string text) { return Engine.screen.Any(s => s == text || s.EndsWith("] " + text)); }
}
