// Unity engine stand-in (not Unity): the two UI components that the scripts use.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
