// Stand-in of Unity's UI components: only the members that src/ uses, and the Button's wiring for
// the host's taps.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Mask : Behaviour
    {
    }

    // A tap calls method on target, as the inspector wires a click.
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Component target;
        public string method;
    }
}
