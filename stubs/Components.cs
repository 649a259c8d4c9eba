// Stand-in for Unity's built-in components and assets (physics bodies, colliders, camera,
// animation, audio, renderers, textures): not Unity's code, written for the scripts that call
// these members.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;

		public void AddForce (Vector3 force)
		{
			velocity += force * Time.deltaTime;
		}

		public void AddTorque (Vector3 torque)
		{
			angularVelocity += torque * Time.deltaTime;
		}

		public void Sleep ()
		{
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		bool isEnabled = true;
		public bool isTrigger;
		internal Vector3 size = Vector3.one;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		internal virtual Vector3 Center { get { return Vector3.zero; } }

		internal virtual Vector3 Size { get { return size; } }

		internal void Bounds (out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale (Center, s);
			Vector3 e = Vector3.Scale (Size, s) * 0.5f;
			e = new Vector3 (Math.Abs (e.x), Math.Abs (e.y), Math.Abs (e.z));
			min = c - e;
			max = c + e;
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 Center { get { return center; } }

		internal override Vector3 Size { get { return new Vector3 (2f * radius, Math.Max (height, 2f * radius), 2f * radius); } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Ray
	{
		internal Vector3 origin;
		internal Vector3 direction;
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = distance;
			bool hit = false;
			foreach (Collider c in Engine.Colliders ()) {
				float t;
				if (Slab (c, origin, d, out t) && t <= best) {
					best = t;
					hit = true;
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
				}
			}
			return hit;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		static bool Slab (Collider c, Vector3 o, Vector3 d, out float t)
		{
			Vector3 min, max;
			c.Bounds (out min, out max);
			float near = 0f, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (ds [i]) < 1e-9f) {
					if (os [i] < mins [i] || os [i] > maxs [i]) {
						t = 0f;
						return false;
					}
					continue;
				}
				float a = (mins [i] - os [i]) / ds [i], b = (maxs [i] - os [i]) / ds [i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			t = near;
			return near <= far;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy) {
						Camera c = go.GetComponent<Camera> ();
						if (c != null && c.enabled)
							return c;
					}
				return null;
			}
		}

		float Focal { get { return Screen.height / 2f / (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2f); } }

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 l = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float f = Focal / (l.z == 0f ? 1e-5f : l.z);
			return new Vector3 (Screen.width / 2f + l.x * f, Screen.height / 2f + l.y * f, l.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 l = new Vector3 ((position.x - Screen.width / 2f) / Focal * position.z, (position.y - Screen.height / 2f) / Focal * position.z, position.z);
			return transform.position + transform.rotation * l;
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 l = new Vector3 ((position.x - Screen.width / 2f) / Focal, (position.y - Screen.height / 2f) / Focal, 1f);
			return new Ray { origin = transform.position, direction = (transform.rotation * l).normalized };
		}
	}

	public class Avatar : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, object> parameters = new Dictionary<string, object> ();
		internal float lookAtWeight;
		internal Vector3 lookAtPosition;
		public Avatar avatar { get; set; }
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}

		public void SetFloat (string name, float value)
		{
			parameters [name] = value;
		}

		public Vector3 bodyPosition { get; set; }

		public Quaternion bodyRotation { get; set; }

		public void SetLookAtWeight (float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight)
		{
			lookAtWeight = weight;
		}

		public void SetLookAtPosition (Vector3 lookAtPosition)
		{
			this.lookAtPosition = lookAtPosition;
		}
	}

	public class Animation : Behaviour
	{
		internal string playing;

		public void CrossFade (string animation)
		{
			playing = animation;
		}
	}

	public class AudioClip : Object
	{
		internal float length;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;
		bool playing;
		float startAt;

		public bool isPlaying {
			get { return playing && clip != null && Time.time >= startAt && Time.time < startAt + clip.length; }
		}

		public void Play ()
		{
			PlayDelayed (0f);
		}

		public void PlayDelayed (float delay)
		{
			playing = true;
			startAt = Time.time + delay;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset { get; set; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class ParticleEmitter : Component
	{
		public float minSize;
		public float maxSize;
		public float minEnergy;
		public float maxEnergy;
		public bool emit;
	}

	public class Material : Object
	{
		internal Dictionary<string, float> floats = new Dictionary<string, float> ();
		public Color color = Color.white;

		public void SetFloat (string propertyName, float value)
		{
			floats [propertyName] = value;
		}
	}

	public class Renderer : Component
	{
		bool isEnabled = true;
		public Material material = new Material ();

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public sealed class RenderSettings : Object
	{
		public static Material skybox { get; set; }
	}
}
