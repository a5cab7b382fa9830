/*
 * Drives the menus through Play's helpers: each difficulty button is expected to store its number,
 * 1 to 4, and open CharacterSelection, and with lingua set to 0 before the game starts, the
 * buttons show English labels.
 */
using UnityEngine;
using Xunit;

public class DifficultyTest : Play
{
	[Theory]
	[InlineData("Fácil", 1)]
	[InlineData("Médio", 2)]
	[InlineData("Difícil", 3)]
	[InlineData("Muito Difícil", 4)]
	public void EachChoiceSetsTheDifficultyAndLoadsCharacterSelection(string choice, int difficulty)
	{
		StartGame();
		Click("Jogar!");
		Assert.True(Shows("Escolha a Dificuldade"));
		Click(choice);
		Assert.Equal(difficulty, LocalPlayerData.difficulty);
		Assert.Equal("CharacterSelection", Application.loadedLevelName);
	}

	[Fact]
	public void TextsFollowTheLanguage()
	{
		LocalPlayerData.lingua = 0;
		StartGame();
		Click("Play!");
		Assert.True(Shows("Select Difficulty"));
		Assert.True(Shows("Very Hard"));
	}
}
