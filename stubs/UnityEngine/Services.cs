// Stand-in for Unity's services to the game: Time, Debug, Screen, Input, Application, Resources, WWW, scenes,
// the old networking and GUILayout. What a device or another program would do is printed.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return Engine.time; } }
		/// <summary>
		/// Fixed at one sixtieth of a second in this stub, whatever time passed between frames;
		/// Unity reports the measured frame time.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class Screen
	{
		public static int width { get { return Engine.screenWidth; } }
		public static int height { get { return Engine.screenHeight; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}
	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Touch[] touches { get { return Engine.touches(); } }
		public static int touchCount { get { return Engine.touches().Length; } }
		public static Touch GetTouch(int index) { return Engine.touches()[index]; }
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability { get { return Engine.reachability; } }
		public static int targetFrameRate { get; set; }
		public static void OpenURL(string url) { Engine.Print("open URL " + url); }
		public static void Quit() { Engine.Print("application quit"); Engine.quit = true; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Text assets come from the Resources folder beside the build; audio and art are blank placeholders named after the path.</summary>
	public static class Resources
	{
		/// <summary>
		/// This stub asks for an AudioClip when no type is given. Any file found comes back as a
		/// TextAsset whatever type was asked for. A missing path other than a TextAsset gives a
		/// placeholder clip, where Unity returns null.
		/// </summary>
		public static Object Load(string path) { return Load(path, typeof(AudioClip)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file != null) return new TextAsset { name = path, text = File.ReadAllText(file) };
			if (systemTypeInstance == typeof(TextAsset)) return null;
			return new AudioClip { name = path };
		}
		/// <summary>
		/// Finishes at once here; in Unity the unload runs over later frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1, isDone = true }; }
	}

	/// <summary>Reads http(s)://HOST/PATH from the web folder (Engine.webRoot); done one frame later; a missing file is a failed download.</summary>
	public class WWW : IWait
	{
		int frame = Engine.frame;
		byte[] bytes;
		public string error;
		public WWW(string url)
		{
			var m = System.Text.RegularExpressions.Regex.Match(url ?? "", "^https?://(.+)$");
			string file = m.Success ? Path.Combine(Engine.webRoot, m.Groups[1].Value) : null;
			if (file != null && File.Exists(file)) bytes = File.ReadAllBytes(file);
			else { bytes = new byte[0]; error = "404 Not Found: " + url; }
		}
		public bool isDone { get { return Engine.frame > frame; } }
		bool IWait.waiting { get { return !isDone; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(bytes) : ""; } }
		public string data { get { return text; } }
		public Texture2D texture { get { var t = new Texture2D(8, 8); LoadImageIntoTexture(t); return t; } }
		public void LoadImageIntoTexture(Texture2D tex) { if (isDone) tex.loadImage(bytes); }
		public void Dispose() { bytes = null; }
	}

	public class AsyncOperation : YieldInstruction, IWait
	{
		internal string scene;
		int frame = Engine.frame;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		bool IWait.waiting { get { return !isDone; } }

		/// <summary>Loads up to 0.9 and holds there while activation is not allowed.</summary>
		internal void step()
		{
			if (Engine.frame <= frame) return;
			progress = 0.9f;
			if (!allowSceneActivation) return;
			Engine.loading.Remove(this);
			Engine.LoadScene(scene);
			progress = 1; isDone = true;
		}
	}

	public enum NetworkConnectionError { NoError }

	/// <summary>Unity's old networking: no server is rebuilt, the requests are printed.</summary>
	public static class Network
	{
		public static bool HavePublicAddress() { return false; }
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			Engine.Print("server started: " + connections + " connections on port " + listenPort + (useNat ? ", NAT" : ""));
			return NetworkConnectionError.NoError;
		}
	}
	public static class MasterServer
	{
		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			Engine.Print("master server: registered " + gameTypeName + " \"" + gameName + "\" (" + comment + ")");
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text) { return Engine.click == text; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		/// <summary>
		/// The mode argument is ignored in this stub; in Unity, Single also closes the scenes
		/// already open.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation { scene = sceneName };
			Engine.loading.Add(op);
			return op;
		}
		/// <summary>The scene's objects go at the end of the frame (OnDestroy runs).</summary>
		public static bool UnloadScene(string sceneName)
		{
			if (!Engine.loaded.Remove(sceneName)) return false;
			foreach (var go in Engine.objects.Where(g => g.scene == sceneName && g.transform.parent == null).ToList()) Object.Destroy(go);
			Engine.Print("scene " + sceneName + " unloaded");
			return true;
		}
	}
}
