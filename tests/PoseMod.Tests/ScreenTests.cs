using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void ImagesSubtitlesNotificationsColoursCameraEffectsAndScreenShotsReachTheScreen()
	{
		Game.Start("OneFrame:true", "DisplayImage:pic.png:10:20:100:50:a", "DisplayImage:pic.png:0:0:8:8:b", "RemoveDisplayedImage:b",
			"SubtitleText:Hello", "Subtitle2Text:World", "Subtitle2Clean", "SubtitleColor:1:0:0:1", "Notification:Well done",
			"AllLabelsColor:0:1:0", "FadeScreen:true", "Camera.intensity:3", "Grayscale.desaturation:1", "ScreenShot", "ScreenShot");
		TextureTests.Png("pic.png", 4, 2);
		Game.Frames(2);
		// Image b was removed and Subtitle2Clean cleared World; 4x2 is the size of the PNG.
		Assert.Equal(new[] { "Texture 10 20 100 50:  4x2", "Text: Hello" }, Engine.Drawn);
		Assert.Equal(Color.red, Game.Mod.Subtitle.color);
		Assert.Equal("Well done", Object.FindObjectOfType<NotificationManagerScript>().LastNotification);
		Assert.Equal(new Color(0f, 1f, 0f), Game.Get<UILabel>("PauseLabel").color);
		// The third Vignetting is the one Camera.intensity sets; intensity 3 goes with blur 6.
		Vignetting vignette = Camera.main.GetComponents<Vignetting>()[2];
		Assert.True(vignette.intensity == 3f && vignette.blur == 6f);
		Assert.Equal(1f, Game.Mod.Yan.SelectGrayscale.desaturation);
		// The first of the two screenshots is numbered 1.
		Assert.True(File.Exists(Game.File("Photographs/PoseMode_1.png")));
	}
}
