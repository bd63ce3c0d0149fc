// Stand-in for the Unity engine (not the engine itself): the built-in components and assets the
// scripts read and write. They hold state only; nothing is drawn, played or simulated, except
// that CharacterController.Move and a Rigidbody's velocity move the transform. What the game asked
// for (clips played, animations, vibration) can be read back by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool instanced;

		/// <summary>This renderer's own copy of its material, made on first use as in the engine.</summary>
		public Material material
		{
			get
			{
				if (!instanced) sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
				instanced = true;
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	/// <summary>
	/// Move moves the transform. There is nothing to collide with here: the host, as the physics
	/// engine, may answer a move with the hit it makes, which is sent during the move.
	/// </summary>
	public class CharacterController : Collider
	{
		public static System.Func<CharacterController, Vector3, ControllerColliderHit> collide;

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			ControllerColliderHit hit = collide == null ? null : collide(this, motion);
			if (hit != null) SendMessage("OnControllerColliderHit", hit);
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection, normal;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>A continuous force over this frame, as ForceMode.Force.</summary>
		public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in (Camera[])FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
	}

	public class Light : Behaviour { }

	public class AudioClip : Object
	{
		/// <summary>Seconds; the host sets it.</summary>
		public float length;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The host's read-back: every clip played, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
		/// <summary>A new object at the point plays the clip and is destroyed once the clip's length has passed.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("Clip At Point");
			go.transform.position = position;
			go.AddComponent<AudioSource>().PlayOneShot(clip);
			Object.Destroy(go, clip.length);
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool enableEmission = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class AnimationClip : Object { }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	/// <summary>Clips take no time here: the host reads back the one playing and the queue after it.</summary>
	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public string playing;
		public List<string> queue = new List<string>();

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		public bool Play(string animation, PlayMode mode)
		{
			playing = animation;
			queue.Clear();
			return true;
		}

		public void PlayQueued(string animation) { queue.Add(animation); }
	}
}
