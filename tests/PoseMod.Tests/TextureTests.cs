using System.IO;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class TextureTests
{
	// A PNG header: signature, then the IHDR width and height (big-endian) in bytes 16..23.
	internal static void Png( string path, int width, int height )
	{
		// Only the low byte of each big-endian size is written, so width and height must be under
		// 256; no image data follows the header.
		byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, (byte)width, 0, 0, 0, (byte)height };
		File.WriteAllBytes(Game.File(path), png);
	}

	[Fact]
	public void OpenedTexturesBundlesAssetsAnimationsAndProfilesReachTheScene()
	{
		Game.Start("OneFrame:true", "OpenTexture:skin.png", "Texture:0:Kokona", "SubTextures:1:Taro", "OpenTexture2:skin.png", "MergeTex", "StudTex2:Saki",
			"AssetBundle.CreateFromFile:bundle.txt", "AssetBundle.LoadAsync:Hat", "NewAsset2:MyHat:1:2:3:0:90:0", "LoadPrefab:Hat:5:0:5:0:0:0", "SkinMeshChange2:Taro",
			"CharacterAddAnimations:bundle.txt:Kokona", "PostProcessing.Profile:bundle.txt:Night", "RefTexture:2:Sensei:skin.png", "OneFrame:false", "SkinMeshChange");
		Png("skin.png", 4, 2);
		// The bundle lists the asset names Hat, wave and Night that the commands above load.
		Game.Write("bundle.txt", "Hat", "wave", "Night");
		Game.Frames(1);
		Assert.Equal(4, Game.Get<StudentScript>("Kokona").MyRenderer.materials[0].mainTexture.width);
		Assert.Equal(2, Game.Get<StudentScript>("Taro").MyRenderer.materials[1].mainTexture.height);
		Assert.Equal(4, Game.Get<StudentScript>("Saki").MyRenderer.material.mainTexture.width);
		Assert.True(GameObject.Find("MyHat").transform.position == new Vector3(1f, 2f, 3f) && GameObject.Find("Hat").transform.position == new Vector3(5f, 0f, 5f));
		Assert.Equal("TaroBody", Game.Mod.Yan.MyRenderer.sharedMesh.name);
		Assert.Equal(WrapMode.Loop, Game.Get<StudentScript>("Kokona").CharacterAnimation["wave"].wrapMode);
		Assert.Equal("Night", Object.FindObjectOfType<PostProcessingBehaviour>().profile.name);
		Assert.Equal(4, Game.Get<StudentScript>("Sensei").MyRenderer.materials[2].mainTexture.width);
		// The second frame runs the SkinMeshChange queued after OneFrame:false, replacing TaroBody
		// with Hat.
		Game.Frames(1);
		Assert.Equal("Hat", Game.Mod.Yan.MyRenderer.sharedMesh.name);
	}
}
