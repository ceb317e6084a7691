// Stand-in for Unity's UI and the namespaces the game imports (UnityEngine.UI, EventSystems, Events, SceneManagement):
// a Graphic holds its colour, a Text its text, an Image its sprite; the host shows the texts. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}
}

namespace UnityEngine.EventSystems { public class EventSystem : Behaviour { } }
namespace UnityEngine.Events { public class UnityEvent { } }
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
