// Stand-in for Unity's UI components: they hold what the game sets on them; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}
}
