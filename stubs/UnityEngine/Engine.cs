// Stand-in for the Unity engine, the host that loads the scripts: objects and components, the
// frame loop (Start, trigger messages, Update, coroutines and Invoke, LateUpdate, scene loads),
// sphere colliders with raycasts, input, player prefs and the small services that the scripts
// call. It draws nothing and plays no sound; Engine is the host's handle on the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive => !destroyed;

		public static implicit operator bool (Object o) => o is not null && o.alive;

		/// <summary>
		/// Only the object's own components are copied, shallowly, and its children are not copied.
		/// Unity, by contrast, clones the whole hierarchy and points references inside it at the
		/// copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject) original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.SetActive (source.activeSelf);
			foreach (var component in source.components.Skip (1))
			{
				var clone = (Component) component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) behaviour.started = false;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// No OnDestroy message is sent here, unlike in Unity. The object is only flagged, and
		/// Frame drops it from the list at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) => obj.destroyed = true;

		public static T FindObjectOfType<T> () => Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform => (Transform) components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => alive && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// No OnEnable or OnDisable message is sent here, unlike in Unity.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>An active object by name, or by a path of names ending in it ("parent/child").</summary>
		public static GameObject Find (string name)
		{
			var path = name.Split ('/');
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && Enumerable.Range (0, path.Length).All (i => Ancestor (o, i)?.name == path[path.Length - 1 - i]));
		}

		static GameObject Ancestor (GameObject o, int generations)
		{
			for (; o != null && generations > 0; generations--) o = o.transform.parent?.gameObject;
			return o;
		}

		public void SendMessage (string methodName)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ()) Engine.Call (behaviour, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource> ();

		internal override bool alive => !destroyed && gameObject.alive;
	}

	public class Transform : Component
	{
		/// <summary>
		/// position is a plain world-space field, so moving a parent does not move its children,
		/// unlike in Unity.
		/// </summary>
		public Vector3 position;
		public Transform parent;
		Quaternion value = Quaternion.identity;

		public Quaternion rotation
		{
			get => value;
			set
			{
				float m = (float) Math.Sqrt (value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				this.value = m > 0 ? new Quaternion (value.x / m, value.y / m, value.z / m, value.w / m) : Quaternion.identity;
			}
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		public void LookAt (Vector3 worldPosition)
		{
			var d = worldPosition - position;
			rotation = Quaternion.Euler ((float) (-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float) (Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine_Auto (IEnumerator routine) => Engine.Schedule (this, routine, false);

		/// <summary>Calls the named method after time seconds of scaled time.</summary>
		public void Invoke (string methodName, float time) => Engine.Schedule (this, Later (methodName, time), true);

		IEnumerator Later (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			GetType ().GetMethod (methodName, Engine.Any).Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Engine
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(string name, Action build)> levels = new List<(string, Action)> ();
		internal static string levelToLoad;
		static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)> ();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int since;
			public bool invoke;
		}

		/// <summary>Adds a scene to the build order; build makes its objects when it loads.</summary>
		public static void AddLevel (string name, Action build) => levels.Add ((name, build));

		/// <summary>A new start: no scenes, objects, saved prefs or input, normal speed.</summary>
		public static void Reset ()
		{
			Clear ();
			levels.Clear ();
			levelToLoad = null;
			PlayerPrefs.DeleteAll ();
			Input.keys.Clear ();
			Input.buttonsDown.Clear ();
			Time.timeScale = 1;
		}

		static void Clear ()
		{
			objects.ForEach (o => o.destroyed = true);
			objects.Clear ();
			routines.Clear ();
			touching.Clear ();
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds * 60); i++) Frame ();
		}

		/// <summary>One frame of 1/60 s.</summary>
		public static void Frame ()
		{
			frame++;
			// Every frame is a fixed 1/60 s scaled by timeScale. For example, timeScale 0.5 gives
			// a deltaTime of 0.0083. Unity instead measures real elapsed time.
			Time.deltaTime = Time.timeScale / 60;
			foreach (var behaviour in Behaviours ().Where (b => !b.started && b.enabled))
			{
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			if (Time.timeScale > 0) Triggers ();
			foreach (var behaviour in Behaviours ()) Call (behaviour, "Update");
			foreach (var routine in routines.ToList ())
			{
				if (!routine.owner.alive || !routine.invoke && !routine.owner.gameObject.activeInHierarchy) routines.Remove (routine);
				else if (routine.since < frame && (routine.wait -= Time.deltaTime) <= 0 && !Step (routine)) routines.Remove (routine);
			}
			foreach (var behaviour in Behaviours ()) Call (behaviour, "LateUpdate");
			Input.buttonsDown.Clear ();
			objects.RemoveAll (o => o.destroyed);
			if (levelToLoad != null) Load ();
		}

		static void Load ()
		{
			Clear ();
			int index = levels.FindIndex (l => l.name == levelToLoad);
			levelToLoad = null;
			Application.loadedLevelName = levels[index].name;
			Application.loadedLevel = index;
			levels[index].build ();
		}

		static List<MonoBehaviour> Behaviours () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		internal static IEnumerable<SphereCollider> Colliders () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<SphereCollider> ());

		/// <summary>Calls a message by name on an enabled behaviour of an active object, as a
		/// coroutine when it is one.</summary>
		internal static void Call (MonoBehaviour behaviour, string name, params object[] args)
		{
			var method = behaviour.GetType ().GetMethod (name, Any);
			if (method == null || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy) return;
			if (method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null) is IEnumerator routine)
				behaviour.StartCoroutine_Auto (routine);
		}

		internal static void Schedule (MonoBehaviour owner, IEnumerator body, bool invoke)
		{
			var routine = new Routine { owner = owner, body = body, since = frame, invoke = invoke };
			if (Step (routine)) routines.Add (routine);
		}

		static bool Step (Routine routine)
		{
			if (!routine.body.MoveNext ()) return false;
			routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
			routine.since = frame;
			return true;
		}

		/// <summary>Enter, stay and exit messages between overlapping sphere colliders of which one
		/// is a trigger; a pair whose object was hidden or removed gets no exit, as in Unity.</summary>
		static void Triggers ()
		{
			var all = Colliders ().ToList ();
			var now = new HashSet<(SphereCollider, SphereCollider)> ();
			// Any overlapping pair with a trigger gets messages even without a Rigidbody, whereas
			// Unity needs one on either object. Pairs where neither collider is a trigger get no
			// collision messages here.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && Vector3.Distance (all[i].transform.position, all[j].transform.position) < all[i].radius + all[j].radius)
						now.Add ((all[i], all[j]));
			var before = touching;
			touching = now;
			foreach (var pair in now) Message (pair, before.Contains (pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in before.Where (p => !now.Contains (p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy)) Message (pair, "OnTriggerExit");
		}

		static void Message ((SphereCollider a, SphereCollider b) pair, string name)
		{
			foreach (var behaviour in pair.a.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Call (behaviour, name, pair.b);
			foreach (var behaviour in pair.b.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Call (behaviour, name, pair.a);
		}
	}
}
