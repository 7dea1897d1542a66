/*
 * Checks the key-driven pose editor: picking a bone by index, nudging and turning it, the readout
 * drawn at x 680, bone cycling that wraps both ways, and static mode holding the whole object
 * where it was moved.
 */
using UnityEngine;
using Xunit;

public class EditTests
{
	[Fact]
	public void KeysPickABoneAndMoveItWithTheReadoutShown()
	{
		Game.Run("SetEditObject:Kokona", "RefOldEditSystem:Kokona");
		Transform character = GameObject.Find("Kokona").transform.GetChild(0);
		Game.Frames(1);
		Assert.Contains("Label 680 20: Kokona", Engine.Drawn);
		// Key 1 steps from index 0, the Kokona root, to index 1, the child named Character, and
		// key 8 then nudges its local x by 0.005.
		Game.Frames(1, "1");
		Game.Frames(1, "8");
		Assert.Equal(0.005f, character.localPosition.x, 4);
		Game.Frames(1, "5");
		Assert.True(character.localRotation.x > 0.02f);
		Assert.Contains("Label 680 0: [] 1", Engine.Drawn);
		Assert.Contains("Label 680 20: Character", Engine.Drawn);
		Game.Frames(1, "3");
		Assert.Equal("", Game.Mod.EditAddedCurrent);
		Assert.DoesNotContain("Label 680 0: [] 1", Engine.Drawn);
	}

	[Fact]
	public void StaticModeMovesAndHoldsTheWholeObject()
	{
		Game.Start("SetEditObject:Kokona", "RefOldEditSystem:Kokona", "RefStatic:Kokona:true");
		Game.Frames(3);
		Transform kokona = GameObject.Find("Kokona").transform;
		Game.Frames(1, "1");
		Game.Frames(1, "i");
		Game.Frames(1);
		Assert.Equal(1.495f, kokona.position.x, 4);
		Assert.Equal(0f, kokona.GetChild(0).localPosition.x);
		kokona.position = Vector3.zero;
		Game.Frames(1);
		Assert.Equal(1.495f, kokona.position.x, 4);
	}

	[Fact]
	public void BoneCyclingWrapsBothWays()
	{
		Game.Run("SetEditObject:Kokona", "RefOldEditSystem:Kokona");
		int bones = GameObject.Find("Kokona").GetComponentsInChildren<Transform>(true).Length;
		// Stepping back from index 0 wraps to the last of all transforms under Kokona, a count
		// that includes the root and inactive ones.
		Game.Frames(1, "2");
		Assert.Contains("Label 680 0: [] " + (bones - 1), Engine.Drawn);
		Game.Frames(1, "1");
		Assert.Contains("Label 680 0: [] 0", Engine.Drawn);
		Assert.Contains("Label 680 20: Kokona", Engine.Drawn);
	}
}
