// Stand-in for the Unity engine (not the engine): the UI parts the game's scripts set. Buttons are the
// host's: it calls their handlers.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
