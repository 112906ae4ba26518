// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture): they keep what the game sets
// on them (text, sprite name, colour, alpha, size, fill, material); the host's `show` prints them.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; } = "";
	public float fillAmount { get; set; } = 1f;
}

public class UITexture : UIWidget
{
	Material shown;

	/// <summary>A texture widget the level gave no material shows a default one.</summary>
	public Material material
	{
		// NGUI returns null when no material is set; this stub creates a default one instead.
		get { return shown ?? (shown = new Material("Default-UITexture")); }
		set { shown = value; }
	}
}
