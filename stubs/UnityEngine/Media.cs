// Stand-in for the Unity engine: sound, animation and drawing state, with no output of their own.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays for the clip's length, or for good when looping; each start is kept in Engine.Sounds.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float played;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			played = 0f;
			if (isPlaying)
			{
				Engine.Sounds.Add(clip.name);
			}
		}

		public void Stop() { isPlaying = false; }

		internal void Advance(float seconds)
		{
			played += seconds;
			if (clip == null || (!loop && played >= clip.length))
			{
				isPlaying = false;
			}
		}
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public float speed = 1f;
		public float time;
		public float length { get; internal set; }
		internal bool playing;
	}

	/// <summary>Named clips with a length; a playing state's time moves by speed and it stops once its time leaves 0 to length.</summary>
	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public void AddClip(string name, float length) { states.Add(new AnimationState { name = name, length = length }); }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool Play() { return states.Count > 0 && Play(states[0].name); }

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				state.playing = true;
			}
			return state != null;
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.playing;
		}

		internal void Advance(float seconds)
		{
			foreach (AnimationState s in states)
			{
				if (s.playing)
				{
					s.time += s.speed * seconds;
					if (s.time < 0f || s.time > s.length)
					{
						s.playing = false;
						s.time = 0f;
					}
				}
			}
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Cubemap : Texture
	{
		internal Cubemap(string name) { this.name = name; }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	/// <summary>Holds the properties set on it; a new material has a white "_Color" and an empty "_MainTex".</summary>
	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader == null ? string.Empty : shader.name;
			properties["_Color"] = Color.white;
			properties["_MainTex"] = null;
		}

		public Material(string name) : this(Shader.Find("Diffuse")) { this.name = name; }

		/// <summary>A copy with the source's shader, name and properties.</summary>
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			properties = new Dictionary<string, object>(source.properties);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public bool HasProperty(string property) { return properties.ContainsKey(property); }
		public void SetColor(string property, Color value) { properties[property] = value; }
		public void SetTexture(string property, Texture value) { properties[property] = value; }
		public void SetFloat(string property, float value) { properties[property] = value; }

		public Color GetColor(string property)
		{
			object value;
			return properties.TryGetValue(property, out value) && value is Color ? (Color)value : Color.black;
		}

		public Texture GetTexture(string property)
		{
			object value;
			return properties.TryGetValue(property, out value) ? value as Texture : null;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material("Default-Diffuse");
	}

	public class Light : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}
}
