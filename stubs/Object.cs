// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, coroutines): not Unity's code, written for the scripts that call these members.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static implicit operator bool (Object exists)
		{
			return !IsNull (exists);
		}

		public static bool operator == (Object x, Object y)
		{
			if (IsNull (x) || IsNull (y))
				return IsNull (x) && IsNull (y);
			return ReferenceEquals (x, y);
		}

		public static bool operator != (Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other) || other == null && IsNull (this);
		}

		public override int GetHashCode ()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		}

		public static void Destroy (Object obj)
		{
			if (!ReferenceEquals (obj, null))
				Engine.destroyQueue.Add (obj);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone (original, position, rotation);
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			List<Object> found = new List<Object> ();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							found.Add (c);
			Array result = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue (found [i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		string objectTag = "Untagged";

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			Transform t = new Transform ();
			t.gameObject = this;
			components.Add (t);
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public string tag {
			get { return objectTag; }
			// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
			// defined in the project; likewise FindWithTag with an unknown tag just gives null in
			// this stub.
			set { objectTag = value; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was && !activeInHierarchy)
				Engine.StopCoroutines (this);
			else if (!was && activeInHierarchy)
				Engine.AwakeTree (this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }

		public T GetComponent<T> () where T : Component
		{
			return (T)Find (typeof(T));
		}

		internal Component Find (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		public Component GetComponent (string type)
		{
			Type t = Engine.TypeNamed (type);
			return t == null ? null : Find (t);
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all [0] : null;
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			Collect (this, found);
			return found.ToArray ();
		}

		static void Collect<T> (GameObject go, List<T> found) where T : Component
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
				if (c is T && !c.destroyed)
					found.Add ((T)c);
			foreach (Transform child in go.transform.children)
				Collect (child.gameObject, found);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (string className)
		{
			return AddComponent (Engine.TypeNamed (className));
		}

		internal Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			Engine.SerializerDefaults (c);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy && !Engine.loading)
				Engine.Awake (c);
			return c;
		}

		public static GameObject Find (string name)
		{
			// The name must match exactly. Unity's Find treats a name containing '/' as a path
			// through the hierarchy, but here such a name only matches an object literally called
			// that, and only while it is active in the hierarchy.
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindWithTag (string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			// Only the flag is stored: unlike Unity, where setting enabled calls the script's
			// OnEnable or OnDisable, nothing is called here.
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine co = new Coroutine ();
			co.owner = this;
			co.stack.Push (routine);
			Engine.coroutines.Add (co);
			Engine.Advance (co);
			return co;
		}

		public void StopAllCoroutines ()
		{
			Engine.coroutines.ForEach (co => co.done |= ReferenceEquals (co.owner, this));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal bool done;
		internal object waitingFor;
		internal float resumeAt;
		internal int frame;
	}

	public enum Space
	{
		World
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; }

		internal Transform ()
		{
			localRotation = Quaternion.identity;
			localScale = Vector3.one;
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3 (Divide (s.x, ps.x), Divide (s.y, ps.y), Divide (s.z, ps.z));
			}
		}

		static float Divide (float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale (parentTransform.lossyScale, localPosition); }
			set {
				if (parentTransform == null) {
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 l = Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3 (Divide (l.x, s.x), Divide (l.y, s.y), Divide (l.z, s.z));
			}
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value.Normalized () : Quaternion.Inverse (parentTransform.rotation) * value.Normalized (); }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation (value, Vector3.up); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position += translation;
		}

		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			LookAt (worldPosition, Vector3.up);
		}

		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation (worldPosition - position, worldUp);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
