using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada teste começa com o motor vazio e os dados do jogador como no arranque.
public abstract class Play
{
	protected Play()
	{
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
		Frames(2);
	}

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	protected static void Seconds(float s) { Frames((int)(s / Engine.step)); }

	// Clica como o jogador: o botão responde no frame seguinte.
	protected static void Click(string text)
	{
		Engine.Click(text);
		Frames(2);
	}

	protected static bool Shows(string text) { return Engine.screen.Any(s => s == text || s.EndsWith("] " + text)); }
}
