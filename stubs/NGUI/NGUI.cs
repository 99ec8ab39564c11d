// Small replacement for the parts of the NGUI add-on that the scripts call: widgets that keep their
// text, sprite and alpha (nothing is drawn), a button's sprite name, and unscaled frame time.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public float alpha = 1f;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
    public float alpha = 1f;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
}

public static class NGUITools
{
    // Both bounds included.
    public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public static class RealTime
{
    public static float deltaTime { get { return Engine.frameTime; } }
}
