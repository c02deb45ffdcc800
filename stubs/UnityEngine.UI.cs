// Stand-in for the parts of Unity's UI (UnityEngine.UI) that the game's scripts call: plain values,
// nothing is drawn (the start in example/ prints them instead).
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	// The label (textComponent) follows the field's text at once.
	public class InputField : Component {
		public Text textComponent;
		private string value = "";

		public string text {
			get { return value; }
			set {
				this.value = value;
				if (textComponent != null) {
					textComponent.text = value;
				}
			}
		}
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Image : Component {
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
