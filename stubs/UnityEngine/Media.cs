// Stand-in for Unity's rendering: cameras, renderers, particle systems and assets keep the state
// the game sets on them; nothing is drawn. A camera turns a screen point into a ray.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { name = "Texture2D " + width + "x" + height; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }

		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
	}

	public abstract class Renderer : Component
	{
		Material shown;

		public bool enabled { get; set; } = true;

		/// <summary>A renderer the level gave no material shows a default one.</summary>
		public Material material
		{
			get { return shown ?? (shown = new Material("Default-Material")); }
			set { shown = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public sealed class TrailRenderer : Renderer
	{
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			isPlaying = true;
			if (withChildren) foreach (ParticleSystem child in Children()) child.isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
			foreach (ParticleSystem child in Children()) child.isPlaying = false;
		}

		// No particles are made, so there are none to clear.
		public void Clear(bool withChildren) { }

		List<ParticleSystem> Children()
		{
			List<ParticleSystem> found = new List<ParticleSystem>();
			Collect(transform, found);
			return found;
		}

		static void Collect(Transform t, List<ParticleSystem> found)
		{
			foreach (Transform child in t)
			{
				ParticleSystem ps = child.GetComponent<ParticleSystem>();
				if (ps != null) found.Add(ps);
				Collect(child, found);
			}
		}
	}

	public sealed class Camera : Behaviour
	{
		const float FieldOfView = 60f;

		/// <summary>A plain perspective camera: 60 degrees high, the screen's shape, looking along its transform.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(FieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = Screen.width / (float)Screen.height;
			float x = (2f * position.x / Screen.width - 1f) * tan * aspect;
			float y = (2f * position.y / Screen.height - 1f) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}
}
