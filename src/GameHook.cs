/*
 * Creates one persistent object carrying a kg_PoseMod component, and lets callers rerun that
 * component's Start later.
 */
using System;
using UnityEngine;

public static class GameHook
{
	public static void Hook()
	{
		if (!hooked)
		{
			GameObject gameObject = new GameObject("PoseMod_GameObject");
			gameObject.AddComponent<kg_PoseMod>();
			// Keeps the component alive across scene loads.
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			hooked = true;
		}
	}
	public static void YanStart()
	{
		// Expects Hook to have run first, because it looks up the component that Hook added.
		UnityEngine.Object.FindObjectOfType<kg_PoseMod>().Start();
	}
	/// <summary>
	/// Stops repeated Hook calls from adding a second object.
	/// </summary>
	private static bool hooked = false;
}
