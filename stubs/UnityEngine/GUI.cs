// Stand-in for the Unity engine: the immediate-mode GUI on a 1024 x 768 screen, recorded, not drawn.
using System.Globalization;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1024; } }

		public static int height { get { return 768; } }
	}

	public sealed class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public sealed class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();

		public GUIStyleState hover { get; } = new GUIStyleState();

		public GUIStyleState active { get; } = new GUIStyleState();
	}

	public static class GUI
	{
		internal static Vector2? click;

		/// <summary>
		/// True when this frame's click falls inside the button.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			record("button", position, style.normal.background);
			return click.HasValue && position.Contains(click.Value);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			record("texture", position, image);
		}

		private static void record(string kind, Rect position, Texture texture)
		{
			Player.drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##} {3:0.##} {4:0.##} {5}", kind,
				position.x, position.y, position.width, position.height, texture == null ? "none" : texture.name));
		}
	}
}
