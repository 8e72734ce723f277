// Stands in for Unity's UI (UnityEngine.UI), with only the members that the game's scripts, the player
// and the tests call. Nothing is drawn.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
	}

	public class Button : Behaviour {
		// The Image on the button's object.
		public Image image { get { return GetComponent<Image>(); } }
	}
}
