// Stand-in for the Unity engine: the UI text, which the host prints instead of drawing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
