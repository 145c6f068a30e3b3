// Stand-in for the Unity engine: input, cameras, scenes, sound, art placeholders, saved prefs and
// web requests. What the engine would show or play is printed instead.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum RuntimePlatform { WindowsPlayer, Android }
	public enum SystemLanguage { English, Chinese }
	public enum TextureFormat { RGB24 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>What the host gives for a frame: down, up and key releases and touch phases last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool mouseDown, mouseUp;
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> touchList = new List<Touch>();

		/// <summary>
		/// Only button 0 is ever down or up here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		// The host's calls.
		public static void SetMouse(bool? down, Vector3 position)
		{
			mousePosition = position;
			if (down == true) mouseDown = true;
			if (down == false) mouseUp = true;
		}
		public static void SetKeyUp(KeyCode key) { keysUp.Add(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position)
		{
			touchList.RemoveAll(t => t.fingerId == fingerId);
			touchList.Add(new Touch { fingerId = fingerId, phase = phase, position = position });
		}

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keysUp.Clear();
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++)
				touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = touchList[i].position, phase = TouchPhase.Stationary };
		}

		internal static void Clear() { EndFrame(); touchList.Clear(); axes.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		/// <summary>
		/// Fixed at 0.02 and read-only here, where Unity's fixed timestep defaults to 0.02 but can
		/// be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	/// <summary>A plain orthographic camera at its position: orthographicSize world units above the screen's centre.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 3.2f;
		float Scale { get { return orthographicSize * 2 / Screen.height; } }

		/// <summary>
		/// Ignores the camera's rotation, and every camera is orthographic here, where Unity
		/// applies the camera's full transform and its projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Scale, c.y + (p.y - Screen.height / 2f) * Scale, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) / Scale + Screen.width / 2f, (p.y - c.y) / Scale + Screen.height / 2f, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index) { Engine.RequestLoad(index, index.ToString()); }
		public static void LoadLevel(string name) { LoadLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name) { var op = new AsyncOperation(); LoadLevel(name, op); return op; }
		static void LoadLevel(string name, AsyncOperation op)
		{
			Engine.RequestLoad(Engine.SceneIndex(name), name, op);
		}
		public static void Quit() { Engine.Print("[quit]"); }
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("[log] " + message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("[vibrate]"); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Prefab(path); }
	}

	/// <summary>Saved settings, kept in memory or, once the host opens one, in a file.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (var line in File.ReadAllLines(path)) { var kv = line.Split('\t'); values[kv[0]] = kv[1]; }
		}

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		static void Set(string key, string value)
		{
			values[key] = value;
			// Writes the file on every set, where Unity writes to disk on Save or on quitting.
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}

	/// <summary>A web request, answered by the handler the host registers; there is no network.</summary>
	public class WWW
	{
		public static Func<string, byte[]> server;
		public string url, text;
		public byte[] bytes;
		public bool isDone = true;

		public WWW(string url)
		{
			this.url = url;
			// The answer is ready as soon as the request is made, where Unity downloads in the
			// background and isDone turns true later.
			bytes = server == null ? null : server(url);
			text = bytes == null ? "" : Encoding.UTF8.GetString(bytes);
		}

		/// <summary>Takes the size of a PNG answer; the pixels are not kept.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			// Anything but a PNG leaves the texture as it was, where Unity also decodes JPEG.
			if (bytes == null || bytes.Length < 24 || bytes[1] != 'P') return;
			texture.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			texture.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Engine.Print("[sound] " + name); }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour { }

	// Animation is not played.
	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
	}

	// Art is a blank placeholder.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public override string ToString() { return "Material(mainTextureScale=" + mainTextureScale + ")"; }
	}

	public class Texture
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// The format and mipmap arguments are ignored here, while Unity uses them to set up the
		/// texture.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
	}

	public class Shader { }
}
