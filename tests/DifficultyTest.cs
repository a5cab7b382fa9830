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
		Engine.scenes["CharacterSelection"] = () => { };
		new GameObject("DifficultySelection").AddComponent<DifficultySelection>();
		Frames(1);
		Assert.True(Shows("Escolha a Dificuldade"));
		Click(choice);
		Assert.Equal(difficulty, LocalPlayerData.difficulty);
		Assert.Equal("CharacterSelection", Application.loadedLevelName);
	}

	[Fact]
	public void TextsFollowTheLanguage()
	{
		new GameObject("DifficultySelection").AddComponent<DifficultySelection>();
		LocalPlayerData.lingua = 0;
		Frames(1);
		Assert.True(Shows("Select Difficulty"));
		Assert.True(Shows("Very Hard"));
	}
}
