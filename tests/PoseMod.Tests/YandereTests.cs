using UnityEngine;
using Xunit;

public class YandereTests
{
	[Fact]
	public void YanSanityAtmosphereHudTimeWalkShapePathsuCamerasAndPlayAsBoyChangeYandereChan()
	{
		Game.Run("Atmosphere:30", "DecAtmosphere:5", "DecSanity:40", "YanHair:2", "YanPlayExistingAnimation:f02_run_00",
			"Walk_YanExistingAnimationSpeed:2", "HUD2:false", "SetTime:480", "TimePaused:true", "Shape:Yan:3:50",
			"YanPathsu:5:0:5", "FlyCamera:true", "FirstPerson", "PlayAsBoy", "YanVisible:false");
		Game.Frames(1);
		YandereScript yan = Game.Mod.Yan;
		// 30 is set, then 5 is taken off.
		Assert.Equal(25f, yan.StudentManager.Atmosphere);
		Assert.Equal(60f, yan.Sanity);
		Assert.True(yan.Hairstyles[2].activeSelf && !yan.Hairstyles[1].activeSelf);
		Assert.True(yan.CharacterAnimation.IsPlaying("f02_run_00"));
		// The walk speed goes on f02_walk_00, not on the run clip that is playing.
		Assert.Equal(2f, yan.CharacterAnimation["f02_walk_00"].speed);
		Assert.False(yan.HeartCamera.enabled || yan.HUD.gameObject.activeSelf);
		Assert.Equal(480f, yan.Police.Clock.PresentTime);
		Assert.Equal(50f, yan.MyRenderer.GetBlendShapeWeight(3));
		// Walking by path turns YandereScript off and sets the AIPath destination instead.
		Assert.True(!yan.enabled && yan.GetComponent<Pathfinding.AIPath>().destination == new Vector3(5f, 0f, 5f));
		Assert.True(yan.CinematicCamera.activeSelf && Game.Mod.FreeCam);
		Assert.Same(yan.Head, GameObject.Find("Main Camera").transform.parent);
		Assert.Equal("StudentKunBody", yan.MyRenderer.sharedMesh.name);
		Assert.False(yan.MyRenderer.enabled);
	}
}
