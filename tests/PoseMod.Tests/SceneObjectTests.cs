using System.IO;
using UnityEngine;
using Xunit;

public class SceneObjectTests
{
	[Fact]
	public void RefAttachDuplicateActivateRenameDestroyLightGravityPhysicsAndPrefabsChangeTheScene()
	{
		Game.Run("RefPosition:Door:1:2:3", "RefRotation3:Door:0:90:0", "RefScale:Door:2:2:2",
			"Duplicate:Door:Gate", "RenameRef:Gate:Gate2", "Attach3:Gate2:YandereChan:false", "ActivateChild:YandereChan:Gate2:false",
			"Light.Create:Lamp:Spot:45:12", "Light.Brightness:Lamp:3", "Gravity.Set:0:-2:0",
			"Physics.Add:Door:1:2:3:0:-1:0", "Physics.Gravity:Door:0.5:-2:0", "LoadPrefab:Delinquents:4:0:4:0:0:0", "Destroy:Saki");
		Transform door = GameObject.Find("Door").transform;
		Assert.True(door.position == new Vector3(1f, 2f, 3f) && door.localScale == new Vector3(2f, 2f, 2f));
		Assert.Equal(90f, door.eulerAngles.y, 3);
		// Physics.Add's second number becomes m_Elasticity; Physics.Gravity then replaces its
		// gravity of 0,-1,0.
		Assert.Equal(2f, door.GetComponent<DynamicBone>().m_Elasticity);
		Assert.Equal(new Vector3(0.5f, -2f, 0f), door.GetComponent<DynamicBone>().m_Gravity);
		// Gate2 is inactive, and GameObject.Find skips inactive objects, so FindBone searches
		// under YandereChan.
		GameObject gate = Game.Mod.FindBone(GameObject.Find("YandereChan"), "Gate2").gameObject;
		// The copy kept the door's DoorScript.
		Assert.True(gate.GetComponent<DoorScript>() != null && !gate.activeSelf);
		Light lamp = Game.Get<Light>("Lamp");
		Assert.True(lamp.type == LightType.Spot && lamp.spotAngle == 45f && lamp.range == 12f && lamp.intensity == 3f);
		Assert.Equal(new Vector3(0f, -2f, 0f), Physics.gravity);
		Assert.Contains(Engine.Objects, o => o.name == "Delinquents" && o.transform.position == new Vector3(4f, 0f, 4f));
		Assert.Null(GameObject.Find("Saki"));
	}

	[Fact]
	public void SmoothPositionAndSmoothRotationHoldTheScriptUntilTheObjectArrives()
	{
		Game.Start("RefRotation3:Door:0:60:0", "SmoothRotation3:Door:0:0:0:5", "SmoothPosition:Door:0:0:0:5", "Sanity:7");
		// After four frames the door is still moving and Sanity:7 has not run, so the smooth lines
		// hold the script.
		Game.Frames(4);
		Transform door = GameObject.Find("Door").transform;
		Assert.True(door.position != Vector3.zero);
		Assert.Equal(100f, Game.Mod.Yan.Sanity);
		Game.Frames(80);
		Assert.True(door.position == Vector3.zero);
		Assert.Equal(0f, door.eulerAngles.y, 3);
		Assert.Equal(7f, Game.Mod.Yan.Sanity);
		Game.Start("SmoothRotation3:Door:0:-30:0:5", "SmoothPosition:Door:50:0:0:1", "Sanity:7");
		Game.Frames(150);
		// A target of -30 reads back as 330, since eulerAngles run from 0 to 360.
		Assert.Equal(330f, GameObject.Find("Door").transform.eulerAngles.y, 3);
		Assert.Equal(7f, Game.Mod.Yan.Sanity);
	}

	[Fact]
	public void ListAllObjectAnimsAndListSceneObjectsWriteInsideStreamingAssets()
	{
		Game.Run("ListAllObjectAnims:Counselor", "ListSceneObjects", "ListSceneObjects");
		Assert.Contains("Counselor_pose_00", File.ReadAllLines(Game.File("Counselor Animations.txt")));
		string[] roots = File.ReadAllLines(Game.File("SchoolScene Objects.txt"));
		// Two ListSceneObjects calls still list YandereChan once, and only root objects appear, so
		// Head is absent.
		Assert.Single(roots, "YandereChan");
		Assert.Contains("Main Camera", roots);
		Assert.DoesNotContain("Head", roots);
		Assert.False(File.Exists(Game.File("SchoolScene GameObjects.txt")));
	}
}
