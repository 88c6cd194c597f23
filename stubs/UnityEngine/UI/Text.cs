// Stand-in for Unity's UI text; nothing is drawn, the host prints it.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
