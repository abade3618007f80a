// Stand-in for Unity's built-in components and assets (Camera, Animator, AudioSource, Renderer,
// Material, Texture2D, ...), WWW and the Android JNI bridge: plain holders of what the scripts set,
// kept so a test can read them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>Stand-in only: the state last given to Play.</summary>
		public string playedState;
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void Play(string stateName) { playedState = stateName; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>Stand-in only: the clips given to PlayOneShot.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class Renderer : Component
	{
		Material shared;
		public Material sharedMaterial { get { return shared ?? (shared = new Material()); } set { shared = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { name = "Default-Material"; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { DXT1 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		/// <summary>A PNG's header gives the size.</summary>
		public bool LoadImage(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0) return false;
			if (bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
				height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
			}
			return true;
		}
	}

	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	/// <summary>Downloads its URL (file:// or http://) when made; a failure is logged and leaves no bytes.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public byte[] bytes { get; } = new byte[0];
		public string error { get; }
		// The download is done when the constructor returns.
		public override bool keepWaiting { get { return false; } }

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
			}
			catch (Exception e) { error = e.Message; Debug.LogError("WWW " + url + ": " + e.Message); }
		}

		public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }
		public void Dispose() { }
	}

	/// <summary>
	/// A stand-in Android device for the JNI calls the game makes: UnityPlayer.currentActivity,
	/// getPackageManager, getInstalledPackages (StandIn.InstalledPackages), size, get and packageName.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly string kind;
		readonly object value;

		public AndroidJavaObject(string className, params object[] args) { kind = className; }
		AndroidJavaObject(string kind, object value) { this.kind = kind; this.value = value; }

		public T GetStatic<T>(string fieldName)
		{
			if (kind == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("Activity", null);
			throw new Exception("No static field " + fieldName + " on " + kind);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (kind == "Activity" && methodName == "getPackageManager") return (T)(object)new AndroidJavaObject("PackageManager", null);
			if (kind == "PackageManager" && methodName == "getInstalledPackages") return (T)(object)new AndroidJavaObject("List", new List<string>(StandIn.InstalledPackages));
			if (kind == "List" && methodName == "size") return (T)(object)((List<string>)value).Count;
			if (kind == "List" && methodName == "get") return (T)(object)new AndroidJavaObject("PackageInfo", ((List<string>)value)[(int)args[0]]);
			throw new Exception("No method " + methodName + " on " + kind);
		}

		public T Get<T>(string fieldName)
		{
			if (kind == "PackageInfo" && fieldName == "packageName") return (T)value;
			throw new Exception("No field " + fieldName + " on " + kind);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
