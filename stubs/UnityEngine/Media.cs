// Stand-in for Unity's rendering: renderers and assets keep the state the game sets on them.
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
	}

	public abstract class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}
}
