using System.IO;
using UnityEngine;
using Xunit;

public static class PluginProbe
{
	/// <summary>
	/// Writes the argument it is given; the test expects the whole cutscene line there.
	/// </summary>
	public static void Run( string line ){ File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "plugin.txt"), line); }
}

public class PluginTests
{
	[Fact]
	public void InvokeMethodExCallsAStaticMethodOfAPluginDll()
	{
		Game.Start("InvokeMethodEx:Probe.dll:PluginProbe:Run:hello");
		Directory.CreateDirectory(Game.File("PoseMode/Plugins"));
		// The test assembly itself serves as the plugin, since it holds PluginProbe.
		File.Copy(typeof(PluginProbe).Assembly.Location, Game.File("PoseMode/Plugins/Probe.dll"));
		Game.Frames(1);
		Assert.Equal("InvokeMethodEx:Probe.dll:PluginProbe:Run:hello", File.ReadAllText(Game.File("plugin.txt")));
	}

	[Fact]
	public void AMissingPluginIsReportedOnlyWithPluginDebugOn()
	{
		Game.Run("InvokeMethodEx:Missing.dll:T:M");
		// With EnableCutscenePluginDebug off, a failing plugin call leaves no message.
		Assert.Equal("", Game.Mod.ErrorMessage);
		Game.Run("PlayerPrefInt:EnableCutscenePluginDebug:1", "InvokeMethodEx:Missing.dll:T:M");
		Assert.Contains("FileNotFoundException", Game.Mod.ErrorMessage);
	}
}
