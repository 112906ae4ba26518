// Unity's build settings: the levels in their order.
public static class BuildSettings {

	public static readonly System.Action[] Levels = { Level0.Build, Level1.Build };
}
