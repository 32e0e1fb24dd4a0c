// Stand-in for Unity's UI (UnityEngine.UI): a label's text and a button's state. A button press is the
// host calling the public method that the button names.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
