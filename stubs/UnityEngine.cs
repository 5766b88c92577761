// A stand-in for the Unity engine: what src/ and example/ call. Children move, but don't turn, with their parent.
using System.Reflection;
using N = System.Numerics;
namespace UnityEngine;

public class HideInInspector : Attribute { }

public struct Vector3
{
	public N.Vector3 value;
	public Vector3 (float x, float y, float z) { value = new (x, y, z); }
	public Vector3 (N.Vector3 value) { this.value = value; }
	public static Vector3 zero => default;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.value + b.value);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.value - b.value);
	public static float Distance (Vector3 a, Vector3 b) => N.Vector3.Distance (a.value, b.value);
	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) => Distance (current, target) <= maxDistanceDelta ? target : new (current.value + N.Vector3.Normalize (target.value - current.value) * maxDistanceDelta);
}

public struct Quaternion
{
	public N.Quaternion value;
	public static Quaternion identity => new () { value = N.Quaternion.Identity };
	public static Quaternion LookRotation (Vector3 forward) => new () { value = N.Quaternion.CreateFromRotationMatrix (N.Matrix4x4.CreateWorld (default, -forward.value, N.Vector3.UnitY)) };
	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new () { value = N.Quaternion.Slerp (a.value, b.value, t) };
}

public static class Mathf { public static float MoveTowards (float current, float target, float maxDelta) => current + Math.Clamp (target - current, -maxDelta, maxDelta); }

public static class Time { public static float timeScale = 1, deltaTime, time; }

public static class Debug { public static void Log (object message) => Console.WriteLine (message); }

public class GameObject
{
	internal static List<GameObject> live = new ();
	internal List<Component> components = new ();
	public string name;
	public Transform transform;
	public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); live.Add (this); }
	public T AddComponent<T> () where T : Component, new () { var component = new T { gameObject = this }; components.Add (component); MonoBehaviour.call (component, "Awake"); return component; }
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	/// <summary>
	/// Methods that no component has are skipped silently here, whereas Unity by default logs an
	/// error when a message has no receiver.
	/// </summary>
	public void SendMessage (string methodName) => components.ForEach (c => MonoBehaviour.call (c, methodName));
	public static GameObject Find (string name) => live.FindLast (o => o.name == name);
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
}

public class Transform : Component
{
	Vector3 world;
	public Quaternion rotation = Quaternion.identity;
	public Transform parent;
	public Transform root => parent == null ? this : parent.root;
	public Vector3 position { get => world; set { foreach (var o in GameObject.live.Where (o => o.transform.parent == this)) o.transform.position += value - world; world = value; } }
	public void LookAt (Vector3 point) => rotation = Quaternion.LookRotation (point - world);
	public void Translate (Vector3 translation) => position += new Vector3 (N.Vector3.Transform (translation.value, rotation.value));
}

public class AnimationState { public float speed = 1; }

/// <summary>
/// Every clip name gives the same shared state here and Stop does nothing; in Unity an unknown clip
/// name gives null and Stop halts the playing clips.
/// </summary>
public class Animation : Component { AnimationState state = new (); public bool enabled = true; public AnimationState this [string clip] => state; public void Stop () { } }

public class MonoBehaviour : Component
{
	static List<(float time, Action action)> pending = new ();
	bool started;
	internal static void call (object target, string methodName) => target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, null);
	public void Invoke (string methodName, float time) => pending.Add ((Time.time + time, () => { if (GameObject.live.Contains (gameObject)) call (this, methodName); }));
	public static void Destroy (GameObject obj, float time = 0) => pending.Add ((Time.time + time, () => GameObject.live.Remove (obj)));
	/// <summary>
	/// Only an empty object with the new name and pose is made here, whereas Unity's Instantiate
	/// also copies the original's components and children.
	/// </summary>
	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) { var clone = new GameObject (original.name + "(Clone)"); clone.transform.position = position; clone.transform.rotation = rotation; return clone; }
	public static void print (object message) => Debug.Log (message);
	public static void Frame (float realSeconds)
	{
		Time.deltaTime = realSeconds * Time.timeScale;
		Time.time += Time.deltaTime;
		var behaviours = GameObject.live.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		foreach (var b in behaviours.Where (b => !b.started)) { b.started = true; call (b, "Start"); }
		foreach (var b in behaviours) call (b, "Update");
		foreach (var due in pending.Where (p => p.time <= Time.time).ToList ()) { pending.Remove (due); due.action (); }
	}
}
