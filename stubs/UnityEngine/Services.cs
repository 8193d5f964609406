// Stand-in for the Unity engine's components and services that the scripts call: time, screen,
// application, saved prefs, input, cameras, colliders and raycasts, texts, sound and animators.
// The device's storage is kept in memory for the run; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static int width = 800, height = 480;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) => Engine.levelToLoad = name;
		public static void LoadLevel (int index) => Engine.levelToLoad = Engine.levels[index].name;
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL: " + url);
		public static void Quit () => Console.WriteLine ("Quit");
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public static float GetFloat (string key) => floats.GetValueOrDefault (key);
		public static void SetFloat (string key, float value) => floats[key] = value;
		public static void DeleteAll () => floats.Clear ();
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>The host sets what is held and pressed; buttons pressed last for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static readonly HashSet<string> buttonsDown = new HashSet<string> ();

		public static bool GetKey (KeyCode key) => keys.Contains (key);
		public static bool GetButtonDown (string buttonName) => buttonsDown.Contains (buttonName);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Engine.objects.Where (o => o.activeInHierarchy && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		/// <summary>A perspective ray from the camera through a point in pixels.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float k = (float) Math.Tan (fieldOfView * Math.PI / 360);
			var direction = new Vector3 ((2 * position.x / Screen.width - 1) * k * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * k, 1);
			return new Ray (transform.position, transform.rotation * direction);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) => Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);

		/// <summary>The nearest active collider in layerMask that the ray enters within maxDistance;
		/// one that holds the origin is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (var sphere in Engine.Colliders ().Where (c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				var offset = origin - sphere.transform.position;
				float b = Vector3.Dot (offset, direction), disc = b * b - Vector3.Dot (offset, offset) + sphere.radius * sphere.radius;
				float distance = disc < 0 ? -1 : -b - (float) Math.Sqrt (disc);
				if (distance >= 0 && distance <= maxDistance && distance < hitInfo.distance) hitInfo = new RaycastHit { collider = sphere, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetInteger (string name, int value) => parameters[name] = value;
		public void SetBool (string name, bool value) => parameters[name] = value;
		public int GetInteger (string name) => parameters.TryGetValue (name, out var v) ? (int) v : 0;
		public bool GetBool (string name) => parameters.TryGetValue (name, out var v) && (bool) v;
	}
}
