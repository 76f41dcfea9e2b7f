// A stand-in for Unity (not Unity itself): plain rendering. Materials keep the values set on them,
// GUI labels are kept for the host to read, cameras project points; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal Material()
		{
			this.values["_Color"] = Color.white;
		}

		public Material(Material source)
		{
			this.values = new Dictionary<string, object>(source.values);
			this.name = source.name;
		}

		public Color color
		{
			get { return this.GetColor("_Color"); }
			set { this.SetColor("_Color", value); }
		}

		private T Get<T>(string name)
		{
			object value;
			return this.values.TryGetValue(name, out value) ? (T)value : default(T);
		}

		public void SetFloat(string name, float value) { this.values[name] = value; }
		public float GetFloat(string name) { return this.Get<float>(name); }
		public void SetColor(string name, Color value) { this.values[name] = value; }
		public Color GetColor(string name) { return this.Get<Color>(name); }
		public void SetTexture(string name, Texture value) { this.values[name] = value; }
		public Texture GetTexture(string name) { return this.Get<Texture>(name); }
		public void SetTextureOffset(string name, Vector2 value) { this.values[name + "_ST"] = value; }
		public Vector2 GetTextureOffset(string name) { return this.Get<Vector2>(name + "_ST"); }
	}

	public class Renderer : Component
	{
		private Material own;

		public bool enabled { get; set; } = true;

		/// <summary>The renderer's own material.</summary>
		public Material material
		{
			// The first read gives a new material holding only a white _Color, whereas Unity
			// copies the renderer's shared material.
			get { return this.own ?? (this.own = new Material()); }
			set { this.own = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
	}

	public class Texture : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Font : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Component
	{
		private string playing;

		public void CrossFade(string animation, float fadeLength)
		{
			// No clips exist here: any name is accepted, and IsPlaying stays true for it until the
			// next CrossFade, while in Unity it ends when the clip does.
			this.playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return this.playing == name;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		/// <summary>A plain perspective projection onto the screen; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(this.transform.rotation) * (position - this.transform.position);
			float focal = Screen.height * 0.5f / (float)Math.Tan(this.fieldOfView * 0.5f * Mathf.Deg2Rad);
			float depth = Math.Abs(local.z) < 1e-5f ? 1e-5f : local.z;
			return new Vector3(Screen.width * 0.5f + local.x / depth * focal, Screen.height * 0.5f + local.y / depth * focal, local.z);
		}
	}

	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		internal static List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();

		public static void Label(Rect position, string text)
		{
			labels.Add(new KeyValuePair<Rect, string>(position, text));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			// The style is ignored; only the rect and text are kept.
			Label(position, text);
		}
	}
}
