using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void PoseAndSceneFilesPutBonesAndCharactersBack()
	{
		Game.Start();
		// Bone name, position x/y/z, then rotation as x/y/z/w; this quaternion is 90 degrees about
		// y.
		Game.Write("PoseMode/Poses/Wave.txt", "Head/0/2/0/0/0.7071068/0/0.7071068");
		Game.Write("PoseMode/Cutscenes/SchoolScene.txt", "OneFrame:true", "RefLoadPose:Kokona:Wave", "SaveScene:First", "SetEditObject:Kokona", "RefPosition2:9:0:9", "LoadScene:First");
		Game.Frames(1);
		Transform head = Game.Get<StudentScript>("Kokona").Head;
		Assert.Equal(new Vector3(0f, 2f, 0f), head.localPosition);
		Assert.Equal(90f, head.localEulerAngles.y, 2);
		// LoadScene:First puts Kokona back from 9,0,9 to where SaveScene found her.
		Assert.Equal(new Vector3(1.5f, 0f, 3f), GameObject.Find("Kokona").transform.position);
		Assert.StartsWith("YandereChan/0/0/0/", File.ReadAllLines(Game.File("PoseMode/Scenes/First.txt"))[0]);
	}

	[Fact]
	public void RestartDayLoadsTheLevelAgainAndTheModBindsToIt()
	{
		// After the reload, loads is 1, so the if skips RestartDay and DecSanity takes Sanity from
		// 100 to 90.
		Game.Start("OneFrame:true", "if:ppInt:loads:1", "RestartDay", "PlayerPrefInt:loads:1", "DecSanity:10");
		PauseScreenScript before = Game.Mod.PauseScreen;
		Game.Frames(1);
		Assert.True(Game.Mod.LevelRestarted);
		// == is used because Unity's null check reports the destroyed pause screen as null.
		Assert.True(before == null);
		Assert.Same(Object.FindObjectOfType<PauseScreenScript>(), Game.Mod.PauseScreen);
		Assert.Equal(100f, Game.Mod.Yan.Sanity);
		Game.Frames(1);
		Assert.Equal(90f, Game.Mod.Yan.Sanity);
		Assert.Equal("SchoolScene", Application.loadedLevelName);
	}

	[Fact]
	public void LoadLevelFinalGoesThroughItsStartUp()
	{
		Game.Run("LoadLevel:Final");
		Assert.Equal("Final", Application.loadedLevelName);
		Assert.False(Game.Mod.LevelRestarted);
	}
}
