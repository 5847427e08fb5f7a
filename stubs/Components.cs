// Stand-in for the Unity engine's built-in components (Unity 3/4 API): Transform, AudioSource, Camera, Collider,
// Renderer, GUITexture, Animation, and the assets they hold. What a player would see or hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// A child's position is its parent's plus its localPosition; rotation and scale are kept as they are set.
	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform FindChild(string name) {
			return children.FirstOrDefault(t => t.name == name);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			Console.WriteLine("Sound: " + (clip != null ? clip.name : name));
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class Camera : Behaviour {
	}

	public class Collider : Behaviour {
	}

	public class Texture : Object {
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour {
		public Color color;
		public Rect pixelInset;
		public Texture texture;
	}

	public class Animation : Behaviour {
		public void Play(string name) {
			Console.WriteLine("Animation: " + name + " on " + this.name);
		}
	}
}
