// Stand-in for the Unity engine (not Unity itself): rendering, text, sound, animation and particles as state only.
// Art is missing: an animation or a sound is a blank placeholder of a fixed length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Never gives null, unlike Unity, which gives null when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Copies color, main texture, shader and name only, leaving texture offsets, scales and
		/// other set properties behind, unlike Unity, which copies them all.
		/// </summary>
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; name = source.name; }

		public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; properties[propertyName] = value; }
		public void SetTexture(string propertyName, Texture value) { if (propertyName == "_MainTex") mainTexture = value; properties[propertyName] = value; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { properties[propertyName + ".offset"] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { properties[propertyName + ".scale"] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { object v; return properties.TryGetValue(propertyName + ".offset", out v) ? (Vector2)v : new Vector2(0, 0); }
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class Renderer : Component
	{
		bool enabledValue = true;
		Material[] materialList = { new Material() };
		public int lightmapIndex = -1;
		public Vector4 lightmapTilingOffset = new Vector4(1, 1, 0, 0);

		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
		/// <summary>
		/// Gives the shared material itself, unlike Unity, where reading material makes a copy for
		/// this renderer alone, so changing it here also changes every other user of that material.
		/// </summary>
		public Material material { get { return materialList[0]; } set { materialList = new Material[] { value }; } }
		public Material sharedMaterial { get { return materialList[0]; } set { material = value; } }
		public Material[] materials { get { return materialList; } set { materialList = value; } }

		internal override void AfterClone()
		{
			Material[] copies = new Material[materialList.Length];
			for (int i = 0; i < copies.Length; i++) copies[i] = materialList[i] == null ? null : new Material(materialList[i]);
			materialList = copies;
		}
	}

	public class MeshRenderer : Renderer { }

	public sealed class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public float characterSize = 1f;
	}

	public sealed class AudioClip : Object
	{
		public float length = Placeholder.Length;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip = new AudioClip();
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		float played = -1f;

		public bool isPlaying { get { return played >= 0; } }
		public void Play() { if (clip != null) played = 0; }
		public void Stop() { played = -1f; }

		internal void Advance(float dt)
		{
			if (played < 0 || AudioListener.pause) return;
			played += dt * Math.Abs(pitch);
			if (played >= clip.length) played = loop ? 0 : -1f;
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1f;
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class TrackedReference { }

	public sealed class AnimationState : TrackedReference
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length = Placeholder.Length;
		public WrapMode wrapMode;
		internal bool playing;

		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		// The clip that Play() without a name plays.
		public string clip = "Take 001";

		// A clip that the art would hold is a blank placeholder made on first use.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name therefore never gives null, unlike Unity, whose indexer gives
				// null for a clip the component does not have.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.playing; }

		public bool Play() { return Play(clip); }
		public bool Play(string name)
		{
			foreach (AnimationState other in states.Values) other.playing = false;
			AnimationState s = this[name];
			if (!s.playing) s.time = s.speed < 0 ? s.length : 0;
			s.playing = true;
			return true;
		}
		/// <summary>
		/// Both overloads switch at once and ignore the fade length, unlike Unity, which blends
		/// into the new clip over that time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s; if (states.TryGetValue(name, out s)) { s.playing = false; s.time = 0; } }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }
		public void Rewind(string name) { this[name].time = 0; }

		WrapMode Mode(AnimationState s) { return s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode; }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				WrapMode mode = Mode(s);
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) continue;
				if (s.time >= s.length || s.time < 0)
				{
					s.playing = false;
					s.time = 0;
				}
			}
		}

		internal override void AfterClone()
		{
			Dictionary<string, AnimationState> copies = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> kv in states) copies[kv.Key] = kv.Value.Copy();
			states = copies;
		}
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
		bool enabledValue = true;
		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
	}

	public sealed class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Empty here, as no particles are kept; Unity's Clear removes the particles alive in the
		/// system.
		/// </summary>
		public void Clear() { }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar;
	}

	public sealed class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public sealed class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	internal static class Placeholder
	{
		// The length in seconds of a missing sound or animation clip.
		internal const float Length = 1f;
	}
}
