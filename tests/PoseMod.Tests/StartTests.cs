using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void HookAndYanStartBindTheModAndRunTheLevelCutscene()
	{
		Game.Start("Sanity:42", "SubtitleText:Hello");
		// Checked before any frame runs, so the binding happens inside Start.
		Assert.Same(Object.FindObjectOfType<PauseScreenScript>(), Game.Mod.PauseScreen);
		Assert.Same(GameObject.Find("YandereChan"), Game.Mod.YandereChan);
		Game.Frames(2);
		Assert.Equal(42f, Game.Mod.Yan.Sanity);
		Assert.Contains("Text: Hello", Engine.Drawn);
	}
}
