// Part of the Unity engine stand-in (plain, nothing is drawn): Light, Flare, Material, Shader, RenderSettings, Renderer, Camera.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

	public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

	public sealed class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1f;
		public LightShadows shadows = LightShadows.None;
		public Flare flare;
	}

	public sealed class Flare : Object { }

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

		Shader(string name) { this.name = name; }

		/// <summary>Every shader name is found here; the same name gives the same shader.</summary>
		public static Shader Find(string name)
		{
			// Unity returns null for a name with no shader in the build. This stub makes and keeps
			// a new shader for any unknown name.
			if (!known.TryGetValue(name, out Shader shader)) known[name] = shader = new Shader(name);
			return shader;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }

		/// <summary>The "_Color" property.</summary>
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }

		/// <summary>A property never set reads as clear (0, 0, 0, 0).</summary>
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.clear; }

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }

		public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out float f) ? f : 0f; }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static Material skybox;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// In this stub, material is a plain field that returns the assigned object itself. Unity's
		/// getter instead copies the shared material for this renderer on first use.
		/// </summary>
		public Material material;
		public bool castShadows = true;
		public bool receiveShadows = true;
	}

	public class MeshRenderer : Renderer { }

	public sealed class Camera : Behaviour { }
}
