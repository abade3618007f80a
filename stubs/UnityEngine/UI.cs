// Stand-in for Unity's UI components (UnityEngine.UI): plain holders of the values the scripts set.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		string value = string.Empty;
		/// <summary>Null reads back as empty, as in Unity.</summary>
		public string text { get { return value; } set { this.value = value ?? string.Empty; } }
		public int fontSize = 14;
		public Font font;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class InputField : Behaviour
	{
		string value = string.Empty;
		public string text { get { return value; } set { this.value = value ?? string.Empty; } }
	}

	public class Button : Behaviour { }

	public class ScrollRect : Behaviour
	{
		public float horizontalNormalizedPosition;
	}
}
