using System;
using UnityEngine;

public static class GameHook
{
	public static void Hook()
	{
		if (!hooked)
		{
			GameObject gameObject = new GameObject("PoseMod_GameObject");
			gameObject.AddComponent<zaltaRix>();
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			hooked = true;
		}
	}
	public static void YanStart()
	{
		UnityEngine.Object.FindObjectOfType<zaltaRix>().Start();
	}
	private static bool hooked = false;
}
