// Stand-in for Unity's UI controls: only the members that src/ and example/ call.
namespace UnityEngine.UI;

public class Slider : Component
{
    public float value;
}

public class Button : Component
{
    public bool enabled = true;
}

public class Image : Component
{
    public Color color;
}

public class Text : Component
{
}
