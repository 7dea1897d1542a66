// Stand-in of the Unity engine (UnityEngine): audio, WWW file reads and asset bundles, for building and running the mod outside Unity. Not Unity's code; it plays and loads nothing real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public sealed class AudioSource : Behaviour
	{
		bool oneShot;

		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;
		public float time { get; set; }
		public float volume { get; set; } = 1f;

		public void Play()
		{
			if (clip != null)
			{
				if (isPlaying)
				{
					time = 0f;
				}
				isPlaying = true;
			}
		}

		public void Stop()
		{
			isPlaying = false;
			time = 0f;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip == null)
			{
				return;
			}
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.oneShot = true;
			source.clip = clip;
			source.Play();
		}

		internal void Advance(float dt)
		{
			if (!isPlaying)
			{
				return;
			}
			if (clip == null)
			{
				isPlaying = false;
				return;
			}
			time += dt;
			if (time < clip.length)
			{
				return;
			}
			if (loop)
			{
				time = clip.length > 0f ? time % clip.length : 0f;
				return;
			}
			Stop();
			if (oneShot)
			{
				Destroy(gameObject);
			}
		}
	}

	// A request for a file: under way until the frame it was made in has ended, or until isDone is waited on; Dispose drops its data.
	public class WWW : IDisposable
	{
		readonly string path;
		readonly int frame = Engine.FrameCount;
		byte[] data = new byte[0];
		bool finished;

		public WWW(string url)
		{
			this.url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string rest = url.Substring(7);
				if (rest.StartsWith("//") || (rest.StartsWith("/") && !File.Exists(rest)))
				{
					rest = rest.Substring(1);
				}
				path = rest;
			}
		}

		public string url { get; }
		public bool isDone
		{
			get
			{
				Finish();
				return true;
			}
		}
		public byte[] bytes
		{
			get
			{
				if (Engine.FrameCount > frame)
				{
					Finish();
				}
				return data;
			}
		}
		public string text => Encoding.UTF8.GetString(bytes);

		void Finish()
		{
			if (!finished && path != null && File.Exists(path))
			{
				data = File.ReadAllBytes(path);
			}
			finished = true;
		}

		public void Dispose()
		{
			finished = true;
			data = new byte[0];
		}

		public AudioClip GetAudioClip()
		{
			return GetAudioClip(true, false);
		}

		// The clip's length is the WAV data chunk's size over the fmt chunk's byte rate.
		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			// Unity decodes the samples. This stub sets only the name and length, so a file
			// without a RIFF header gives a clip of length zero.
			AudioClip clip = new AudioClip();
			clip.name = path != null ? Path.GetFileNameWithoutExtension(path) : "";
			byte[] b = bytes;
			if (b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF")
			{
				return clip;
			}
			int byteRate = 0;
			for (int i = 12; i + 8 <= b.Length;)
			{
				string id = Encoding.ASCII.GetString(b, i, 4);
				int size = BitConverter.ToInt32(b, i + 4);
				if (id == "fmt " && i + 20 <= b.Length)
				{
					byteRate = BitConverter.ToInt32(b, i + 16);
				}
				else if (id == "data" && byteRate > 0)
				{
					clip.length = (float)((uint)size / (double)byteRate);
					break;
				}
				if (size < 0)
				{
					break;
				}
				i += 8 + size + (size & 1);
			}
			return clip;
		}
	}

	public class AssetBundleRequest
	{
		public Object asset { get; internal set; }
	}

	public sealed class AssetBundle : Object
	{
		readonly List<string> names = new List<string>();
		readonly List<Object> loaded = new List<Object>();

		/// <summary>
		/// Unity reads a built bundle's binary format. This stub reads a text file and takes each
		/// trimmed non-blank line as an asset name, and a missing file gives null.
		/// </summary>
		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			AssetBundle bundle = new AssetBundle();
			bundle.name = Path.GetFileName(path);
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim().Length > 0)
				{
					bundle.names.Add(line.Trim());
				}
			}
			return bundle;
		}

		Object Create(Type type, string assetName)
		{
			if (!names.Contains(assetName))
			{
				return null;
			}
			Object asset;
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				// a game object in a bundle is a model: a skinned renderer whose mesh bears the asset's name
				GameObject model = new GameObject(assetName, false);
				model.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh { name = assetName };
				asset = model;
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				asset = new GameObject(assetName, false).AddComponent(type);
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = assetName;
			}
			loaded.Add(asset);
			Engine.Assets.Add(asset);
			return asset;
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			return (T)Create(typeof(T), name);
		}

		/// <summary>
		/// In this stub the request is complete at once, while Unity's request loads over later
		/// frames.
		/// </summary>
		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			return new AssetBundleRequest { asset = Create(type, name) };
		}

		/// <summary>
		/// Here every listed name is built as T, while Unity returns only the bundle's assets that
		/// are of type T.
		/// </summary>
		public T[] LoadAllAssets<T>() where T : Object
		{
			List<T> assets = new List<T>();
			foreach (string assetName in names)
			{
				assets.Add((T)Create(typeof(T), assetName));
			}
			return assets.ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
			{
				foreach (Object asset in loaded)
				{
					Engine.DestroyNow(asset is Component c ? c.gameObject : asset);
				}
			}
			loaded.Clear();
		}
	}
}
