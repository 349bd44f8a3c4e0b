// Stand-in for Unity's audio, drawing, resources, web and device classes. Nothing is drawn or
// heard: textures keep their size, clips their length, and AndroidJavaClass (the bridge to the
// game's Android plug-in) prints each call and answers from the stand-ins' settings file.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip == null) { Debug.LogError("PlayClipAtPoint: the clip is null"); return; }
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			var source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(go, clip.length);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum TextureFormat { RGB24, RGBA32, ARGB32 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		// The size of a PNG stands in its header: width and height, big-endian, from byte 16.
		internal static Texture2D FromPng(byte[] bytes)
		{
			if (bytes == null || bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return new Texture2D(8, 8);
			return new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20));
		}
		static int BigEndian(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		// A blank (black) image of this size.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int row = 0; row < height; row++) z.Write(new byte[1 + width * 3]);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		static void Chunk(Stream s, string type, byte[] data)
		{
			var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(Be(data.Length));
			s.Write(body);
			s.Write(Be((int)Crc(body)));
		}
		static uint Crc(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return ~c;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture?.name ?? "" };
	}

	public static class Resources
	{
		// The game's Resources folder is copied beside the game's assembly.
		public static Object Load(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			var bytes = File.ReadAllBytes(file);
			if (file.EndsWith(".png")) { var t = Texture2D.FromPng(bytes); t.name = path; return t; }
			// a WAV's byte rate stands at byte 28, its data size at byte 40
			float length = bytes.Length >= 44 ? (float)BitConverter.ToInt32(bytes, 40) / BitConverter.ToInt32(bytes, 28) : 0f;
			return new AudioClip { name = path, length = length };
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<byte[]> fetch;
		public string url { get; }

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://")) fetch = Read(new Uri(url).LocalPath);
			else fetch = client.GetByteArrayAsync(url);
			try { fetch.Wait(0); } catch (AggregateException) { }
		}

		// A file is read at once; a failed read sets error, as a failed fetch does.
		static Task<byte[]> Read(string path)
		{
			try { return Task.FromResult(File.ReadAllBytes(path)); }
			catch (Exception e) { return Task.FromException<byte[]>(e); }
		}

		public bool isDone => fetch.IsCompleted;
		public string error => fetch.IsFaulted ? fetch.Exception.InnerException.Message : null;
		public byte[] bytes => fetch.IsCompletedSuccessfully ? fetch.Result : new byte[0];
		public Texture2D texture => Texture2D.FromPng(bytes);
		public void Dispose() { }
	}

	public static class SystemInfo
	{
		// The same on every run on a machine.
		public static string deviceUniqueIdentifier =>
			Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName))).ToLowerInvariant();
	}

	public class AndroidJavaClass : IDisposable
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args) =>
			Engine.Print("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");

		// A call that returns a string answers with what the settings file holds for the method.
		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			var device = StubSettings.Section("device");
			object answer = device?.TryGetProperty(methodName, out var v) == true ? v.ToString() : "";
			return (T)answer;
		}

		public void Dispose() { }
	}
}
