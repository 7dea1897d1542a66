// Stand-in of the Unity engine (UnityEngine, .UI, .Video, .PostProcessing): cameras, lights, renderers, materials, textures, UI text and video, for building and running the mod outside Unity. Not Unity's code; it renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects)
				{
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera camera = go.GetComponent<Camera>();
						if (camera != null && camera.enabled)
						{
							return camera;
						}
					}
				}
				return null;
			}
		}
	}

	public enum LightType
	{
		Spot,
		Directional,
		Point,
		Area
	}

	public sealed class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightType type { get; set; } = LightType.Point;
	}

	public class Renderer : Component
	{
		Material[] materialArray = new Material[0];

		public bool enabled { get; set; } = true;

		public Material material
		{
			// Returns the first stored material itself. Unity's material getter first replaces it
			// with a copy owned by this renderer.
			get { return materials[0]; }
			set
			{
				if (materialArray.Length == 0)
				{
					materialArray = new Material[] { value };
				}
				else
				{
					materialArray[0] = value;
				}
			}
		}

		public Material[] materials
		{
			get
			{
				if (materialArray.Length == 0)
				{
					materialArray = new Material[] { new Material() };
				}
				// Returns the stored array itself, so writing materials[i] changes the renderer.
				// Unity returns a copy, which must be assigned back.
				return materialArray;
			}
			set { materialArray = value == null ? new Material[0] : (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		Dictionary<int, float> blendShapeWeights = new Dictionary<int, float>();

		public Mesh sharedMesh { get; set; }

		public void SetBlendShapeWeight(int index, float value)
		{
			blendShapeWeights[index] = value;
		}

		public float GetBlendShapeWeight(int index)
		{
			return blendShapeWeights.TryGetValue(index, out float value) ? value : 0f;
		}

		internal override void Cloned()
		{
			blendShapeWeights = new Dictionary<int, float>(blendShapeWeights);
		}
	}

	public sealed class Mesh : Object
	{
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Always gives a new shader with the requested name. Unity returns null when no shader
			// of that name exists.
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Color color { get; set; } = Color.white;
		public Shader shader { get; set; }

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
		public void SetTexture(string name, Texture value) => textures[name] = value;
		public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture value) ? value : null;
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public sealed class Texture2D : Texture
	{
		internal byte[] data = new byte[0];

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class ImageConversion
	{
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			tex.data = data ?? new byte[0];
			byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
			// Accepts only PNG data and reads just the width and height from its header. Unity's
			// LoadImage also takes JPG and decodes the pixels.
			if (tex.data.Length < 24 || !tex.data.AsSpan(0, 8).SequenceEqual(signature))
			{
				return false;
			}
			tex.width = BigEndian(tex.data, 16);
			tex.height = BigEndian(tex.data, 20);
			return true;
		}

		internal static int BigEndian(byte[] b, int i)
		{
			return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
		}
	}

	public static class ScreenCapture
	{
		// Writes a black grayscale PNG of the screen's size.
		public static void CaptureScreenshot(string filename)
		{
			string directory = Path.GetDirectoryName(Path.GetFullPath(filename));
			Directory.CreateDirectory(directory);
			byte[] raw = new byte[Screen.height * (Screen.width + 1)];
			MemoryStream idat = new MemoryStream();
			using (ZLibStream z = new ZLibStream(idat, CompressionLevel.Optimal, true))
			{
				z.Write(raw, 0, raw.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			Put(header, 0, Screen.width);
			Put(header, 4, Screen.height);
			header[8] = 8;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", idat.ToArray());
			Chunk(png, "IEND", new byte[0]);
			// The file is written during this call, whereas Unity writes the screenshot at the end
			// of the frame.
			File.WriteAllBytes(filename, png.ToArray());
		}

		static void Put(byte[] b, int i, int value)
		{
			b[i] = (byte)(value >> 24);
			b[i + 1] = (byte)(value >> 16);
			b[i + 2] = (byte)(value >> 8);
			b[i + 3] = (byte)value;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[data.Length + 12];
			Put(b, 0, data.Length);
			for (int i = 0; i < 4; i++)
			{
				b[4 + i] = (byte)type[i];
			}
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < b.Length - 4; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
				}
			}
			Put(b, b.Length - 4, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}

	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera,
		WorldSpace
	}

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; } = 14;
	}
}

namespace UnityEngine.Video
{
	public enum VideoRenderMode
	{
		CameraFarPlane,
		CameraNearPlane,
		RenderTexture,
		MaterialOverride,
		APIOnly
	}

	public sealed class VideoPlayer : Behaviour
	{
		public long frame { get; set; }
		public bool isLooping { get; set; }
		public bool playOnAwake { get; set; } = true;
		public VideoRenderMode renderMode { get; set; }
		public float targetCameraAlpha { get; set; } = 1f;
		public string url { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
			frame = 0;
		}
	}
}

namespace UnityEngine.PostProcessing
{
	public class PostProcessingProfile : ScriptableObject
	{
	}

	public class PostProcessingBehaviour : MonoBehaviour
	{
		public PostProcessingProfile profile;
	}
}
