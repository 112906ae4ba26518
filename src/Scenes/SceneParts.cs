using UnityEngine;

// What the levels' scene files are made of: objects under a parent, NGUI labels and sprites.
public static class SceneParts {

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	public static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject go = Child(parent, name);
		go.SetActive(active);
		return go;
	}

	public static UISprite Sprite(GameObject parent, string name, string spriteName)
	{
		UISprite sprite = Child(parent, name).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}
}
