// Stand-in for the Unity engine (not Unity): the UI Text, holding its string; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
