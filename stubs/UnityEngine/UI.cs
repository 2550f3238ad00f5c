// A plain stand-in for the Unity engine's UI components, which are not rebuilt: they only hold
// what the scripts set, for the host to print.
namespace UnityEngine.UI
{
	public class Text : Object
	{
		public string text;
	}

	public class Sprite : Object
	{
	}

	public class Image : Object
	{
		public Sprite sprite;
	}

	public class Slider : Object
	{
		public float value;
	}
}
