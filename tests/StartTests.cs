using UnityEngine;
using Xunit;

public class StartTests {

	[Fact]
	public void BootSetsSixtyFramesAndShowsTheMenu() {
		World.Start();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal("Chapter 1", Host.SceneName());
		Assert.Equal("I", World.Text("SeqNum"));
		Assert.NotNull(GameObject.Find("New"));
	}
}
