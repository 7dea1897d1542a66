// Test helper: the example's level in a fresh scene, a temporary StreamingAssets folder, the mod loaded as the game loads it.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static string Assets;
	public static kg_PoseMod Mod;

	// Writes the level's cutscene, builds the level and calls GameHook.Hook() and GameHook.YanStart().
	public static void Start( params string[] levelCutscene )
	{
		// Each Start gets its own folder, so files from an earlier run are never read.
		Assets = Path.Combine(Path.GetTempPath(), "posemod-" + Guid.NewGuid().ToString("N"));
		Write("PoseMode/Cutscenes/SchoolScene.txt", levelCutscene);
		// Clears GameHook's private hooked flag so every Start hooks the mod again in the same
		// process.
		typeof(GameHook).GetField("hooked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Level.Start(Assets);
		Mod = UnityEngine.Object.FindObjectOfType<kg_PoseMod>();
	}

	// Starts the level's cutscene and runs it in one frame (OneFrame:true first).
	public static void Run( params string[] lines )
	{
		string[] all = new string[lines.Length + 1];
		// OneFrame:true must come first so every line runs in the single frame below.
		all[0] = "OneFrame:true";
		lines.CopyTo(all, 1);
		Start(all);
		Engine.Frame();
	}

	public static string File( string path ){ return Path.Combine(Assets, path); }

	public static void Write( string path, params string[] lines )
	{
		Directory.CreateDirectory(Path.GetDirectoryName(File(path)));
		System.IO.File.WriteAllLines(File(path), lines);
	}

	public static void Frames( int count, params string[] keys )
	{
		// The same keys are passed to every one of the frames.
		for( int i = 0; i < count; i++ ){ Engine.Frame(keys); }
	}

	public static T Get<T>( string name ) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
