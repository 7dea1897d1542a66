using System.IO;
using UnityEngine;
using Xunit;

public class StudentTests
{
	[Fact]
	public void CharacterPathfindingPromptsReputationLooksDeathSpawnAndPortraitChangeStudents()
	{
		Game.Run("CharacterToEdit:Kokona:true", "CharacterAnimationPlay:Kokona:f02_walk_00", "StudentAnimation.Weight:Kokona:f02_walk_00:0.5", "RefPathfinding:Kokona:Door",
			"ChangeDestinationLocation:Saki:1:4:0:4", "Prompt.Enabled:Saki/Prompt:false", "SetStudentReputation:Taro:-20",
			"HairStyle:Taro:2", "LeftEyeColor:Saki:1:0:0", "SetUniform:Saki:3", "SetClothing:Taro:2", "SetAccessory:Saki:1:true",
			"KillCharacter:Sensei", "WitnessMurder:Taro:true", "SpawnStudent:5:Mei", "SpawnSpecial:Special", "Portrait.Create:Kokona:Kokona.png");
		StudentScript kokona = Game.Get<StudentScript>("Kokona"), saki = Game.Get<StudentScript>("Saki"), taro = Game.Get<StudentScript>("Taro");
		Assert.True(kokona.Stop && !kokona.Pathfinding.canMove && kokona.CharacterAnimation.IsPlaying("f02_walk_00"));
		Assert.Equal(0.5f, kokona.CharacterAnimation["f02_walk_00"].weight);
		Assert.Same(GameObject.Find("Door").transform, kokona.Pathfinding.target);
		Assert.True(saki.Destinations[1].position == new Vector3(4f, 0f, 4f));
		// Disabling the prompt is expected to hide it as well.
		Assert.True(saki.Prompt.Hidden && !saki.Prompt.enabled);
		Assert.Equal(-20f, taro.Reputation.Reputation);
		// Index 2 goes on, the others go off, and Hairstyle records 2.
		Assert.True(taro.Cosmetic.MaleHair[2].activeSelf && !taro.Cosmetic.MaleHair[1].activeSelf && taro.Cosmetic.Hairstyle == 2);
		// Colour arguments 1:0:0 are red, green, blue, hence Color.red.
		Assert.Equal(Color.red, saki.Cosmetic.LeftEyeRenderer.material.color);
		Assert.Equal("FemaleUniform3", saki.MyRenderer.material.mainTexture.name);
		Assert.Equal("CasualTexture", taro.MyRenderer.material.mainTexture.name);
		Assert.True(saki.Cosmetic.FemaleAccessories[1].activeSelf);
		Assert.True(Game.Get<StudentScript>("Sensei").Dead);
		Assert.True(taro.WitnessedMurder && taro.Alarmed && taro.WitnessCamera.Show);
		Assert.Equal("Mei", Game.Mod.PauseScreen.StudentManager.Students[5].name);
		Assert.NotNull(GameObject.Find("Special"));
		// The portrait camera sits 0.5 along z from Kokona's head.
		Assert.True(File.Exists(Game.File("Kokona.png")) && Camera.main.transform.position == kokona.Head.position + new Vector3(0f, 0f, 0.5f));
	}

	[Fact]
	public void ChangeScheduleDestinationTargetTakesTheIndexThenTheSpot()
	{
		// Arguments: student, destination index 1, position (1.5, 0, 4), Euler rotation (0, 90,
		// 0).
		Game.Run("ChangeScheduleDestinationTarget:Saki:1:1.5:0:4:0:90:0");
		Transform spot = Game.Get<StudentScript>("Saki").Destinations[1];
		Assert.True(spot.position == new Vector3(1.5f, 0f, 4f));
		// Three decimals, since the angle is read back from the rotation.
		Assert.Equal(90f, spot.eulerAngles.y, 3);
	}
}
