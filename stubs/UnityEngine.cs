// A stand-in for the Unity engine, which no registry serves: the engine's API as the game's scripts
// call it, and Host, which does the engine's part (levels, frames, messages). It renders nothing,
// simulates no physics and plays no audio: what a player would see or hear is written to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Boo.Lang { class Imported { } }
namespace UnityScript.Lang { class Imported { } }

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal virtual bool gone => false;

		public static implicit operator bool(Object o) => o is not null && !o.gone;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<object, object>();
			GameObject copy = Copy(original is Component c ? c.gameObject : (GameObject)original, null, copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// As in the engine, a copy's references into the copied hierarchy point at the copies.
			foreach (var component in copies.Values.OfType<Component>())
				foreach (var field in component.GetType().GetFields())
					if (field.GetValue(component) is object value && copies.TryGetValue(value, out object mapped))
						field.SetValue(component, mapped);
			foreach (var component in copies.Values.OfType<Component>())
				component.Call("Awake");
			return (Object)copies[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> copies)
		{
			var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag };
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (var component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (var child in source.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be passed here, so a component argument throws
		/// InvalidCastException, whereas Unity destroys just that component; removal waits for the
		/// end of the first frame at which Time.time reaches the delay.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) => Host.doomed.Add(((GameObject)obj, Time.time + t));

		/// <summary>
		/// A component argument throws here, whereas Unity keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept, destroyed, template;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		internal override bool gone => destroyed;
		public Transform transform => (Transform)components[0];
		public Collider collider => GetComponent<Collider>();
		public GUIText guiText => GetComponent<GUIText>();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponentInChildren(Type type) =>
			GetComponent(type) ?? transform.children.Select(child => child.gameObject.GetComponentInChildren(type)).FirstOrDefault(found => found != null);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			// As in the engine, public array fields start empty, not null.
			foreach (var field in typeof(T).GetFields())
				if (field.FieldType.IsArray && field.GetValue(component) == null)
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			components.Add(component);
			if (!template)
				component.Call("Awake");
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToList())
				component.Call(methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool gone => gameObject.gone;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.GetComponent<Animation>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
		public Light light => gameObject.GetComponent<Light>();
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Collider collider => gameObject.collider;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal object Call(string method, object value = null)
		{
			var found = GetType().GetMethod(method);
			// Only public methods are found, whereas Unity's messages also reach private ones; a
			// missing method is skipped silently, whereas Unity's SendMessage reports a missing
			// receiver by default.
			return found?.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 position
		{
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}
		public Transform parent
		{
			get => up;
			set { Vector3 at = position; up?.children.Remove(this); up = value; up?.children.Add(this); position = at; }
		}

		public Transform Find(string name) => children.FirstOrDefault(child => child.name == name);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public void LookAt(Vector3 worldPosition) => rotation = new Quaternion { forward = worldPosition - position };
	}

	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }
	public class Collider : Component { }
	public class Renderer : Component { public bool enabled = true; }
	public class Light : Behaviour { public float intensity; }
	public class GUIText : Behaviour { public string text; }
	public class GUITexture : Behaviour { public Color color = new Color { a = 0.5f }; public Rect pixelInset; }
	public class GUIStyle { }
	public class AudioClip : Object { }

	public class Animation : Behaviour
	{
		string playing;
		public void CrossFade(string animation, float fadeLength) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// Changes velocity directly and ignores mass, whereas Unity applies a force that mass
		/// scales; the falloff is linear, so force 10, radius 8 and a body 3 away add 10·(1−3/8) =
		/// 6.25 along the away direction.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance > 0 && distance < explosionRadius)
				velocity = velocity + away * (explosionForce * (1 - distance / explosionRadius) / distance);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			float distance = way.magnitude;
			return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
		}

		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	/// <summary>Holds only the facing that LookAt gives.</summary>
	public struct Quaternion
	{
		public Vector3 forward;
		public static Quaternion identity => new Quaternion { forward = new Vector3(0, 0, 1) };
	}

	public struct Color { public float a; }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time
	{
		/// <summary>
		/// This value is fixed, so every frame adds 0.02 s to Time.time and 50 frames make one
		/// second; Unity measures each frame instead.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0 and reseeded by Host.Reset, so runs repeat exactly; Unity's generator
		/// starts from a varying seed.
		/// </summary>
		static System.Random numbers = new System.Random(0);
		public static int seed { set => numbers = new System.Random(value); }
		public static int Range(int min, int max) => numbers.Next(min, max);
		public static float Range(float min, float max) => min + (float)numbers.NextDouble() * (max - min);
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
		public static bool showCursor, lockCursor;
	}

	public static class AudioListener { public static float volume = 1; }

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Say("sound " + clip.name);
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(int index) => Host.pendingLevel = index;
		/// <summary>
		/// An unknown name gives index -1, which Host.Run treats as no load pending, so nothing
		/// happens; Unity reports an error instead.
		/// </summary>
		public static void LoadLevel(string name) => LoadLevel(Host.levels.FindIndex(level => level.name == name));
		public static void ExternalEval(string script) => Host.Say("open " + script);
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text, GUIStyle style) =>
			Host.click is Vector3 at && at.x >= position.x && at.x < position.x + position.width && at.y >= position.y && at.y < position.y + position.height;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Checks only the distance to each collider's object position, not the collider's extent
		/// as Unity does.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Host.objects.Select(o => o.collider).Where(c => c && (c.transform.position - position).magnitude <= radius).ToArray();
		public static void IgnoreCollision(Collider collider1, Collider collider2) => ignored.Add((collider1, collider2));
		public static bool GetIgnoreCollision(Collider collider1, Collider collider2) =>
			ignored.Contains((collider1, collider2)) || ignored.Contains((collider2, collider1));
	}

	/// <summary>
	/// Not in the engine's API: the engine's part. Levels in build order, the live objects, the frame
	/// loop, and what a player would see or hear (log). The driver places a click on the screen and
	/// delivers collisions and triggers with SendMessage.
	/// </summary>
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<(string name, Action build)> levels = new List<(string name, Action build)>();
		public static List<string> log = new List<string>();
		public static Vector3? click;
		internal static int pendingLevel = -1;
		internal static List<(GameObject body, float time)> doomed = new List<(GameObject body, float time)>();
		static List<(Component owner, IEnumerator routine, float time)> routines = new List<(Component owner, IEnumerator routine, float time)>();
		static HashSet<Component> started = new HashSet<Component>();

		public static void Say(string line)
		{
			Console.WriteLine(line);
			log.Add(line);
		}

		/// <summary>What the engine calls a prefab: not in the scene, copied into it by Instantiate.</summary>
		public static GameObject Template(string name)
		{
			var template = new GameObject(name) { template = true };
			objects.Remove(template);
			return template;
		}

		public static void Reset()
		{
			objects.Clear();
			levels.Clear();
			log.Clear();
			doomed.Clear();
			routines.Clear();
			started.Clear();
			Physics.ignored.Clear();
			click = null;
			pendingLevel = -1;
			Time.time = 0;
			Random.seed = 0;
			AudioListener.volume = 1;
			Application.loadedLevelName = null;
		}

		public static void Run(int frames)
		{
			for (int frame = 0; frame < frames; frame++)
			{
				Time.time += Time.deltaTime;
				var live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
				foreach (var behaviour in live)
					if (started.Add(behaviour) && behaviour.Call("Start") is IEnumerator routine)
						Resume(behaviour, routine);
				foreach (var behaviour in live)
					behaviour.Call("Update");
				foreach (var waiting in routines.Where(r => r.time <= Time.time).ToList())
				{
					routines.Remove(waiting);
					if (waiting.owner)
						Resume(waiting.owner, waiting.routine);
				}
				foreach (var behaviour in live)
					behaviour.Call("OnGUI");
				click = null;
				foreach (var due in doomed.Where(d => d.time <= Time.time).ToList())
				{
					doomed.Remove(due);
					Remove(due.body);
				}
				if (pendingLevel >= 0)
				{
					var level = levels[pendingLevel];
					pendingLevel = -1;
					foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
						Remove(root);
					Application.loadedLevelName = level.name;
					Say("level " + level.name);
					level.build();
				}
			}
		}

		static void Resume(Component owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void Remove(GameObject body)
		{
			body.destroyed = true;
			objects.Remove(body);
			foreach (var child in body.transform.children)
				Remove(child.gameObject);
		}
	}
}
