/*
 * Calls LocalPlayerData directly, with no scene. Each toggle flips its value and flips it back.
 * CompleteLevel is expected to raise maxLevelPlayed and the saved "level" only in the first case.
 */
using UnityEngine;
using Xunit;

public class ProgressTest : Play
{
	[Fact]
	public void TogglesAndCompleteLevelUnlockUpToTheLastTrack()
	{
		LocalPlayerData.ToogleSound();
		LocalPlayerData.ToogleLanguage();
		Assert.True(LocalPlayerData.mute);
		Assert.Equal(0, LocalPlayerData.lingua);
		LocalPlayerData.ToogleSound();
		LocalPlayerData.ToogleLanguage();
		Assert.False(LocalPlayerData.mute);
		Assert.Equal(1, LocalPlayerData.lingua);

		LocalPlayerData.maxLevelPlayed = 1;
		LocalPlayerData.level = 1;
		LocalPlayerData.CompleteLevel();
		Assert.Equal(2, LocalPlayerData.maxLevelPlayed);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));

		// Here level is still 1 but the max is 5, so neither value changes; at level 9 the max
		// stays 9.
		LocalPlayerData.maxLevelPlayed = 5;
		LocalPlayerData.CompleteLevel();
		Assert.Equal(5, LocalPlayerData.maxLevelPlayed);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));

		LocalPlayerData.maxLevelPlayed = 9;
		LocalPlayerData.level = 9;
		LocalPlayerData.CompleteLevel();
		Assert.Equal(9, LocalPlayerData.maxLevelPlayed);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}
}
