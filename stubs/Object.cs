// Plain stand-in for Unity's objects, components, hierarchy and coroutines: only what src/ and its host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Removes the object and its children at the end of the frame once t seconds have passed.</summary>
		public static void Destroy(GameObject obj, float t = 0) { obj.destroyAt = Math.Min(obj.destroyAt, Time.clock + t); }
		public static void DestroyObject(GameObject obj, float t) { Destroy(obj, t); }
		public static void DontDestroyOnLoad(GameObject target) { target.keep = true; }
		public static T FindObjectOfType<T>() => PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).FirstOrDefault();
	}

	public class GameObject : Object
	{
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal List<Component> components = new List<Component>();
		internal double destroyAt = double.PositiveInfinity;
		internal bool keep, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			PlayerLoop.objects.Add(this);
		}

		public static GameObject Find(string name) => PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>Awake runs at once on an active object, else when it becomes active.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Wake();
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		void Wake()
		{
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour m in GetComponents<MonoBehaviour>().Where(m => !m.awoken))
			{
				m.awoken = true;
				m.Call("Awake");
			}
			foreach (Transform child in transform) child.gameObject.Wake();
		}

		internal void Remove()
		{
			destroyed = true;
			PlayerLoop.objects.Remove(this);
			foreach (Transform child in transform) child.gameObject.Remove();
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	/// <summary>
	/// Local pose under a parent. Setting the parent keeps the local values. World position and
	/// rotation go through every parent's position, rotation and scale.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		Vector3 TransformPoint(Vector3 point)
		{
			point = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parent == null ? point : parent.TransformPoint(point);
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parent != null) point = parent.InverseTransformPoint(point);
			return Vector3.Scale(Quaternion.Inverse(localRotation) * (point - localPosition), new Vector3(1 / localScale.x, 1 / localScale.y, 1 / localScale.z));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		/// <summary>This component's part of the frame: a script's Update, an animation's advance.</summary>
		internal virtual void Step() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal override void Step() { Call("Update"); }

		internal object Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

		/// <summary>Runs the routine up to its first yield now; the frame loop resumes it after Update.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Resume();
			return coroutine;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;

		internal void Resume()
		{
			PlayerLoop.coroutines.Remove(this);
			if (!routine.MoveNext()) return;
			until = Time.clock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			frame = Time.frameCount;
			PlayerLoop.coroutines.Add(this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The engine's player loop, driven by the host (the example or a test): not a Unity API.
	/// </summary>
	public static class PlayerLoop
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		const double Tolerance = 1e-4;

		/// <summary>
		/// One frame: Start on scripts that have not started, Update and the other components' steps,
		/// waiting coroutines, then the objects whose Destroy time has come.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.clock += deltaTime;
			Time.frameCount++;
			List<Behaviour> behaviours = objects.SelectMany(o => o.GetComponents<Behaviour>()).ToList();
			foreach (MonoBehaviour m in behaviours.OfType<MonoBehaviour>())
			{
				if (m.started || !Runs(m)) continue;
				m.started = true;
				if (m.Call("Start") is IEnumerator routine) m.StartCoroutine(routine);
			}
			foreach (Behaviour b in behaviours.Where(Runs)) b.Step();
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.gameObject.destroyed) coroutines.Remove(c);
				else if (c.frame < Time.frameCount && c.until <= Time.clock + Tolerance) c.Resume();
			}
			foreach (GameObject o in objects.Where(o => o.destroyAt <= Time.clock + Tolerance).ToList()) o.Remove();
			Input.EndFrame();
		}

		static bool Runs(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.destroyed;

		/// <summary>Empties the scene, for a host that builds a new one.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			Application.levelsAsked.Clear();
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class HideInInspector : Attribute { }
}
