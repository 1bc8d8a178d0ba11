/*
 * Drives the host from the level chooser through the Loading scene, checking the saved target
 * time, the progress bar's pace and the frame on which PlayArea opens.
 */
using UnityEngine;
using Xunit;

public class FlowTests
{
	[Fact]
	public void LoadingSetsTheTimeFillsTheBarAndOpensTheLevel()
	{
		Host.Start();
		Play.Run("set Map1UnlockLevel 3", "load ChooseLevel");
		Assert.Contains("Percent: 2%", Play.Run("Map1"));
		Assert.Equal(105f, PlayerPrefs.GetFloat("TargetTime"));
		Assert.Contains("Bar: 48%", Play.Run("frames 23"));
		Assert.Contains("scene Loading", Play.Run("frames 25"));
		Assert.Contains("scene PlayArea", Play.Run("frames 1"));
	}
}
