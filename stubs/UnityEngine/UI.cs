// Stand-in for the Unity engine's UI (UnityEngine.UI), not Unity itself: a Text holds its string.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }
}
