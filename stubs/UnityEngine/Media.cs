// Stand-in for Unity's audio, animation and rendering components (state only: nothing is heard or drawn).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AudioClip : Object { }

	public sealed class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, whereas in Unity it turns false on its own
		/// once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Only logs the clip name; Unity spawns a temporary object with an AudioSource that plays
		/// the clip and then destroys itself.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("PlayClipAtPoint: " + clip?.name); }
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		public float speed { get; set; } = 1;
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0; }
	}

	public sealed class Mesh : Object
	{
		public bool isReadable { get; internal set; } = true;
		public int[] triangles { get; set; } = new int[0];
	}

	public sealed class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));
			}
		}
		public float fieldOfView { get; set; } = 60;
		public float farClipPlane { get; set; } = 1000;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		/// <summary>
		/// Returns its input unchanged instead of projecting screen coordinates through the camera
		/// as Unity does.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; } = true;
		public void Stop(bool withChildren = true) { isPlaying = false; }
		public bool IsAlive(bool withChildren = true) { return isPlaying; }
	}
}
