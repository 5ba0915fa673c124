// Stand-in for Unity's Time, Debug, Input, Application, PlayerPrefs, Resources, AsyncOperation and WWW.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message?.ToString() ?? "Null"); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		static void Write(string s) { Console.WriteLine(s); Engine.Log.Add(s); }
		/// <summary>
		/// Empty body: nothing is drawn, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0) { }
	}

	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static bool GetMouseButtonDown(int button) { return Engine.downNow.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return Engine.upNow.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysNow.Contains(key); }
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
	}

	public static class Application
	{
		public delegate void LowMemoryCallback();
		public static event LowMemoryCallback lowMemory;
		internal static void RaiseLowMemory() { lowMemory?.Invoke(); }
		internal static void Reset() { lowMemory = null; targetFrameRate = -1; }
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Fixed value for every build; Unity returns the application identifier set in the player
		/// settings.
		/// </summary>
		public static string identifier { get { return "com.example.game"; } }
		public static void OpenURL(string url) { Engine.LastOpenedURL = url; Debug.Log("OpenURL: " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class AsyncOperation { }

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return Engine.prefabs.TryGetValue(path, out var go) ? go as T : null; }
		/// <summary>
		/// Only logs and returns a fresh operation; Unity actually unloads assets that nothing
		/// references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { Debug.Log("Resources.UnloadUnusedAssets"); return new AsyncOperation(); }
	}

	public class WWW
	{
		readonly Task task;
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }

		public WWW(string url)
		{
			task = Task.Run(async () =>
			{
				try
				{
					using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
					using (var r = await client.GetAsync(url))
						if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; }
			});
		}

		internal bool Wait() { task.Wait(TimeSpan.FromSeconds(6)); return isDone; }
	}
}
