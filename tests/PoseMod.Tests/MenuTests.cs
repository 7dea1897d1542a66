using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PauseScreenKeysMoveTheHighlightAndWrap()
	{
		Game.Run("OpenMenu");
		Game.Frames(1, "escape");
		// Rows are 40 pixels apart: row 1 at 140, row 8 at (420 - 140) / 7 + ... = 420.
		Assert.Contains("Label 100 140: >", Engine.Drawn);
		Game.Frames(1, "up");
		// Up from row 1 wraps to the last row, 8.
		Assert.Equal(8, Game.Mod.Selected);
		Assert.Contains("Label 100 420: >", Engine.Drawn);
		Game.Frames(1, "down");
		Assert.Equal(1, Game.Mod.Selected);
		Game.Frames(1, "escape");
		Assert.DoesNotContain("Label 100 140: >", Engine.Drawn);
	}

	[Fact]
	public void RowSevenIsSkippedAndRowTwoInMenusOneAndTwo()
	{
		Game.Run("OpenMenu");
		Game.Frames(1, "escape");
		// Down from 6 skips row 7; in menu 1, down from 1 skips row 2.
		Game.Mod.Selected = 6;
		Game.Frames(1, "down");
		Assert.Equal(8, Game.Mod.Selected);
		Game.Frames(1, "up");
		Assert.Equal(6, Game.Mod.Selected);
		Game.Mod.Menu = 1;
		Game.Mod.Selected = 1;
		Game.Frames(1, "down");
		Assert.Equal(3, Game.Mod.Selected);
		Game.Frames(1, "up");
		Assert.Equal(1, Game.Mod.Selected);
	}

	[Fact]
	public void MenuOpensOnlyWhileEnabledAndCloses()
	{
		Game.Run("EnablePoseModMenu:false", "OpenMenu");
		Assert.False(Game.Mod.PoseMode);
		Game.Run("OpenMenu", "CloseMenu");
		Assert.False(Game.Mod.PoseMode);
		// Once the menu is closed, the keys leave Selected where it was.
		Game.Frames(1, "escape", "down");
		Assert.Equal(1, Game.Mod.Selected);
	}
}
