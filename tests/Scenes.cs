using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Scenes
{
	[Fact]
	public void MenuOpens()
	{
		Program.Start();
		Assert.Equal("Main Menu Scene", Application.loadedLevelName);
	}
}
