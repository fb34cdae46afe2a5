// A plain stand-in for the Unity engine: TextMesh (text and colour kept, nothing is drawn).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}
}
