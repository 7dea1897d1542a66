using System.IO;
using UnityEngine;
using Xunit;

public class ImageMonitorTests
{
	[Fact]
	public void MonitorImageHidesAShownImageOnTheNextFrame()
	{
		Game.Start("DisplayImage:logo.png:10:20:64:32:logo");
		File.WriteAllBytes(Game.File("logo.png"), new byte[24]);
		Game.Frames(2);
		Assert.Contains(Engine.Drawn, line => line.StartsWith("Texture 10 20 64 32"));
		kg_GuiImage image = Object.FindObjectOfType<kg_GuiImage>();
		image.gameObject.AddComponent<kg_ImageMonitor>().MonitorImage(image);
		// One frame after MonitorImage, the image is cleared and no longer drawn.
		Game.Frames(1);
		Assert.DoesNotContain(Engine.Drawn, line => line.StartsWith("Texture"));
		Assert.Null(image.Image);
	}
}
