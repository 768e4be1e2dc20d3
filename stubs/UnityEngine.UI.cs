// Stand-in for the engine's UI components (UnityEngine.UI): each keeps the value that the scripts set;
// nothing is drawn.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount;
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}
}
