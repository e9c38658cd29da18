// Stand-in for the Unity engine (UnityEngine.dll): assets and built-in components. Audio, animation,
// physics and renderers keep their state only: nothing sounds, moves by itself or is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object {}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Material() {}
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; mainTextureScale = source.mainTextureScale; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Material = new Material();

		/// <summary>
		/// Reading material gives back the stored object itself, while Unity clones the shared
		/// material on first read so that changes touch only this renderer.
		/// </summary>
		public Material material { get { return m_Material; } set { m_Material = value; } }

		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.m_Material = new Material(m_Material);
			return r;
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) {}
		public void SetColors(Color start, Color end) {}
	}

	public class TrailRenderer : Renderer
	{
		public float time;
		public float startWidth;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying;

		/// <summary>
		/// In this stub, isPlaying stays true until Stop is called, since nothing plays; in Unity
		/// it turns false when a clip that does not loop reaches its end.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public void AddEvent(AnimationEvent evt) {}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1;
		public float length;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationClip clip = new AnimationClip();
	}

	// Clips are made on first use by name; they have no length, so a played clip ends at once.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		internal override Component Copy()
		{
			Animation a = (Animation)base.Copy();
			a.m_States = new Dictionary<string, AnimationState>();
			return a;
		}

		/// <summary>
		/// An unknown name makes and keeps a new state here, while Unity returns null.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!m_States.TryGetValue(name, out s))
				{
					s = new AnimationState() { name = name };
					m_States[name] = s;
				}
				return s;
			}
		}

		public bool Play() { return true; }
		public bool Play(string animation) { this[animation].time = 0; return true; }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Rewind() {}
		public void Sample() {}
		public void AddClip(AnimationClip clip, string newName) { this[newName].clip = new AnimationClip() { name = newName }; }
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
		public void Blend(string animation) {}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects())
				{
					Camera c = go.GetComponent<Camera>();
					if (go.active && c != null && c.enabled && go.tag == "MainCamera") return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public int solverIterationCount = 6;
	}

	public class Collider : Component {}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Collider collider;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int i) { LayerMask m = new LayerMask(); m.value = i; return m; }
		public static int NameToLayer(string layerName) { return -1; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>
		/// Never hits anything here, while Unity tests the ray against the scene's colliders.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
	}

	public class GUITexture : Behaviour {}
}
