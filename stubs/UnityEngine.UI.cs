// A plain stand-in of the Unity engine's UI (namespace UnityEngine.UI), not the engine itself: only
// the members that the project calls.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool IsActive()
        {
            return gameObject.activeSelf;
        }
    }
}
