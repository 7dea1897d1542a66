// Stand-in of the Unity engine (UnityEngine): the frame loop (Engine, the host's API, not Unity's) and the static engine classes, for building and running the mod outside Unity. Not Unity's code; it renders nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.1f;
		// Frames run so far; a WWW request made in one frame has its data from the next on.
		internal static int FrameCount;

		internal class PendingInvoke
		{
			public MonoBehaviour Target;
			public string Method;
			public float Due;
		}

		internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> PendingDestroy = new List<Object>();
		internal static readonly List<PendingInvoke> PendingInvokes = new List<PendingInvoke>();
		// Assets that bundles have loaded, outside the scene, as Resources.FindObjectsOfTypeAll sees them.
		internal static readonly List<Object> Assets = new List<Object>();
		internal static string PendingLevel;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static List<GameObject> Objects { get; } = new List<GameObject>();
		public static List<string> Drawn { get; } = new List<string>();
		public static List<string> Log { get; } = new List<string>();
		public static event Action LevelLoaded;

		public static void Reset()
		{
			foreach (GameObject go in Objects.ToArray())
			{
				DestroyNow(go);
			}
			Objects.Clear();
			Behaviours.Clear();
			PendingDestroy.Clear();
			PendingInvokes.Clear();
			Assets.Clear();
			PendingLevel = null;
			PlayerPrefs.DeleteAll();
			Drawn.Clear();
			Log.Clear();
			Input.Keys.Clear();
			Time.timeScale = 1f;
			Time.elapsed = 0f;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			Application.loadedLevelName = "";
			GUI.color = Color.white;
			RenderSettings.ambientLight = Color.black;
			RenderSettings.skybox = null;
		}

		public static void Frame(params string[] keys)
		{
			Input.Keys.Clear();
			foreach (string key in keys)
			{
				Input.Keys.Add(key);
			}
			Drawn.Clear();
			foreach (MonoBehaviour b in Behaviours.ToArray())
			{
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start", false);
				}
			}
			foreach (MonoBehaviour b in Behaviours.ToArray())
			{
				if (Runs(b) && b.started)
				{
					Call(b, "Update", false);
				}
			}
			foreach (MonoBehaviour b in Behaviours.ToArray())
			{
				if (Runs(b) && b.started)
				{
					Call(b, "OnGUI", false);
				}
			}
			foreach (UI.Text text in Collect<UI.Text>(false))
			{
				if (text.enabled && !string.IsNullOrEmpty(text.text))
				{
					Drawn.Add("Text: " + text.text);
				}
			}
			float dt = Time.deltaTime;
			foreach (AudioSource source in Collect<AudioSource>(true))
			{
				source.Advance(dt);
			}
			foreach (PendingInvoke invoke in PendingInvokes.ToArray())
			{
				if (invoke.Due <= Time.time + dt + 1e-4f)
				{
					PendingInvokes.Remove(invoke);
					if (Object.Alive(invoke.Target))
					{
						Call(invoke.Target, invoke.Method, true);
					}
				}
			}
			foreach (Object obj in PendingDestroy.ToArray())
			{
				DestroyNow(obj);
			}
			PendingDestroy.Clear();
			Time.elapsed += dt;
			FrameCount++;
			Input.Keys.Clear();
			if (PendingLevel != null)
			{
				string level = PendingLevel;
				PendingLevel = null;
				foreach (GameObject go in Objects.ToArray())
				{
					if (!Kept(go))
					{
						DestroyNow(go);
					}
				}
				Application.loadedLevelName = level;
				LevelLoaded?.Invoke();
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			GameObject go = b.gameObject;
			return !b.destroyed && b.enabled && go != null && go.inScene && !go.destroyed && go.activeInHierarchy;
		}

		static bool Kept(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				if (t.gameObject.keptOnLoad)
				{
					return true;
				}
			}
			return false;
		}

		internal static T[] Collect<T>(bool includeInactive) where T : Object
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Objects)
			{
				if (go.destroyed || (!includeInactive && !go.activeInHierarchy))
				{
					continue;
				}
				if (go is T found)
				{
					list.Add(found);
				}
				foreach (Component c in go.components)
				{
					if (c is T component)
					{
						list.Add(component);
					}
				}
			}
			return list.ToArray();
		}

		internal static void Call(MonoBehaviour target, string name, bool reportMissing)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(type, name)] = method;
			}
			if (method == null)
			{
				if (reportMissing)
				{
					Log.Add("Trying to Invoke method: " + type.Name + "." + name + " couldn't be called.");
				}
				return;
			}
			try
			{
				method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Log.Add("Exception in " + type.Name + "." + name + ": " + (e.InnerException ?? e).Message);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				go.transform.parent?.children.Remove(go.transform);
				foreach (Component c in go.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour mb)
					{
						Behaviours.Remove(mb);
					}
				}
				Objects.Remove(go);
				go.destroyed = true;
			}
			else if (obj is Component c)
			{
				if (c is Transform)
				{
					return;
				}
				c.gameObject?.components.Remove(c);
				if (c is MonoBehaviour mb)
				{
					Behaviours.Remove(mb);
				}
				c.destroyed = true;
			}
			else
			{
				obj.destroyed = true;
			}
		}

		internal static string Number(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}

	public static class Time
	{
		internal static float elapsed;

		public static float timeScale { get; set; } = 1f;

		/// <summary>
		/// Unity measures each frame's real duration. Here every frame lasts a fixed Step of 0.1
		/// seconds times timeScale, so a timeScale of 0.5 gives 0.05.
		/// </summary>
		public static float deltaTime
		{
			get { return Engine.Step * timeScale; }
		}

		public static float time
		{
			get { return elapsed; }
		}
	}

	public static class Input
	{
		internal static readonly HashSet<string> Keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public static bool GetKeyDown(string name)
		{
			return Keys.Contains(name);
		}

		/// <summary>
		/// In this stub a key passed to Engine.Frame reads as both pressed and released in the same
		/// frame. Unity reports the release only in the frame the key comes up.
		/// </summary>
		public static bool GetKeyUp(string name)
		{
			return Keys.Contains(name);
		}
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		/// <summary>
		/// Records the label's position and text in Engine.Drawn instead of drawing it as Unity
		/// does.
		/// </summary>
		public static void Label(Rect position, string text)
		{
			Engine.Drawn.Add("Label " + Engine.Number(position.x) + " " + Engine.Number(position.y) + ": " + text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			if (image != null)
			{
				Engine.Drawn.Add("Texture " + Engine.Number(position.x) + " " + Engine.Number(position.y) + " " + Engine.Number(position.width) + " " + Engine.Number(position.height)
					+ ": " + image.name + " " + image.width + "x" + image.height);
			}
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Appends to Engine.Log instead of writing to Unity's console.
		/// </summary>
		public static void Log(object message)
		{
			Engine.Log.Add(message == null ? "Null" : message.ToString());
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; set; } = "";

		public static string streamingAssetsPath { get; set; } = "";

		public static void LoadLevel(string name)
		{
			Engine.PendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.PendingLevel = index.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Values live only in memory in this stub and are lost with the process, while Unity saves
	/// them between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void DeleteAll() => values.Clear();
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 whatever the window, while Unity reports the actual screen size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> all = new List<T>(Engine.Collect<T>(true));
			foreach (Object asset in Engine.Assets)
			{
				if (asset is T found && Object.Alive(asset))
				{
					all.Add(found);
				}
			}
			return all.ToArray();
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = Color.black;
		public static Material skybox { get; set; }
	}
}
