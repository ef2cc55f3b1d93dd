// Stand-in for the Unity engine's audio and rendering components. Nothing is drawn or heard:
// each keeps its settings, and a sound plays out over its clip's length in unscaled time.
using System;

namespace UnityEngine
{
	/// <summary>A blank placeholder for art: textures, materials, meshes.</summary>
	public class Texture : Object { public int width = 1, height = 1; }

	public enum TextureFormat { ARGB32, RGB24, RGBA32 }
	public enum FilterMode { Point, Bilinear, Trilinear }

	public class Texture2D : Texture
	{
		Color32[] pixels;
		public FilterMode filterMode;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		/// <summary>
		/// The format and mipmap flag are ignored in this stub, unlike Unity, which builds the
		/// texture with them.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}
		public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
		public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }
		/// <summary>Nothing is rendered, so the screen reads back black.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { Array.Clear(pixels, 0, pixels.Length); }
		public void Apply() { }
		/// <summary>
		/// Gives an empty array in this stub, unlike Unity, which gives the texture's pixels
		/// encoded as PNG.
		/// </summary>
		public byte[] EncodeToPNG() { return new byte[0]; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		[NonSerialized] bool playing;
		[NonSerialized] float startedAt, pausedAt = -1;

		float Now { get { return Time.realtimeSinceStartup; } }

		/// <summary>Seconds played of the clip.</summary>
		public float time
		{
			get { return pausedAt >= 0 ? pausedAt : playing ? Now - startedAt : 0; }
			set { if (pausedAt >= 0) pausedAt = value; else startedAt = Now - value; }
		}

		public bool isPlaying
		{
			get
			{
				if (!playing || pausedAt >= 0 || clip == null || !isActiveAndEnabled) return false;
				float t = Now - startedAt;
				return t >= 0 && (loop || t < clip.length);
			}
		}

		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { playing = true; pausedAt = -1; startedAt = Now + delay; }
		public void Pause() { if (isPlaying) pausedAt = Now - startedAt; }
		public void Stop() { playing = false; pausedAt = -1; }
		public void PlayOneShot(AudioClip c) { }

		void OnEnable() { if (playOnAwake && clip != null) Play(); }
		void OnDisable() { Stop(); }
	}

	public class AudioListener : Behaviour { public static float volume = 1; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, aspect = 4f / 3f, depth;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		/// <summary>
		/// Takes whatever camera FindObjectOfType finds, unlike Unity, which gives the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

		/// <summary>World point to viewport: x and y 0..1 across the view, z the distance in front.</summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 v = transform.InverseTransformPoint(p);
			if (Mathf.Abs(v.z) < 1e-5f) return new Vector3(0.5f, 0.5f, v.z);
			float half = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(0.5f + v.x / (v.z * half * aspect) * 0.5f, 0.5f + v.y / (v.z * half) * 0.5f, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public void Render() { }
	}

	public enum LightType { Spot, Directional, Point }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1, range = 10;
		public LightType type = LightType.Point;
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		public Material material = new Material();
		/// <summary>
		/// Here material and sharedMaterial are one object, unlike Unity, where reading material
		/// gives the renderer its own copy of the shared one.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class Projector : Behaviour
	{
		public float aspectRatio = 1, fieldOfView = 30, orthographicSize = 10;
		public Material material;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
		public int particleCount;
		public void ClearParticles() { particleCount = 0; }
		/// <summary>
		/// Adds exactly one particle in this stub, unlike Unity, whose Emit gives a random count
		/// between minEmission and maxEmission.
		/// </summary>
		public void Emit() { particleCount++; }
	}

	public class ParticleRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		[NonSerialized] bool playing;
		public bool playOnAwake = true;
		public Color startColor = Color.white;
		public float startSize = 1, emissionRate = 10;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public void Stop() { playing = false; }
		public void Clear() { }
		void OnEnable() { if (playOnAwake) playing = true; }
	}

	/// <summary>A web request. These machines have no internet, so it is done at once with an error.</summary>
	public class WWW
	{
		public WWW(string url) { this.url = url; }
		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public string error { get { return "Could not resolve host"; } }
		public string text { get { return string.Empty; } }
		public Texture2D texture { get { return new Texture2D(1, 1); } }
	}
}
