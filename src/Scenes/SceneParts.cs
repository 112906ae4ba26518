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

	// Labels the code translates: for each named field of the owner, a child of that name with a UILabel and I2's Localize.
	public static void LocalizedLabels(Component owner, params string[] fields)
	{
		foreach (string field in fields)
		{
			UILabel label = Label(owner.gameObject, field, "");
			label.gameObject.AddComponent<I2.Loc.Localize>();
			System.Reflection.FieldInfo info = owner.GetType().GetField(field);
			info.SetValue(owner, info.FieldType == typeof(GameObject) ? (object)label.gameObject : label);
		}
	}
}
