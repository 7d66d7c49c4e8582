// Plain stand-in for the game engine's rendering, animation and audio components (not a rebuild):
// they only hold what the scripts set; nothing is drawn and no sound is heard.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }

	public class Sprite : Object { }
	public class Texture : Object { }
	public class RenderTexture : Texture { }
	public class Camera : Behaviour { }
	public class AudioClip : Object { }

	public class Shader : Object {
		/// <summary>
		/// Returns a new named shader for any name in this stub, unlike Unity, which gives null for
		/// a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}
	public class Material : Object {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { name = shader?.name ?? string.Empty; }
		Material() { }
		public void SetFloat(string property, float value) { values[property] = value; }
		public void SetVector(string property, Vector4 value) { values[property] = value; }
	}
	public static class Graphics {
		/// <summary>
		/// Copies nothing in this stub; Unity renders source into destination through the material.
		/// </summary>
		public static void Blit(Texture source, RenderTexture destination, Material material) { }
	}

	public enum TextAlignment { Left, Center }
	public enum TextAnchor { UpperLeft, UpperCenter }
	public class TextMesh : Component {
		public string text = string.Empty;
		public Color color = Color.white;
		public TextAlignment alignment;
		public TextAnchor anchor;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
	}

	public class ParticleSystem : Component {
		public float time;
		public void Stop() { }
		public void Clear() { }
	}

	/// <summary>Plays nothing: each clip played is recorded in Engine.soundsPlayed.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { Engine.soundsPlayed.Add(clip.name.Substring(clip.name.LastIndexOf('/') + 1)); }
	}
}
