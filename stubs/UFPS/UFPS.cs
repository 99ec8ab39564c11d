// Small replacement for the parts of the UFPS add-on that PlayerMove calls: input axes read from the
// engine, and the player's event handler, which PlayerMove only looks up.
using UnityEngine;

public static class vp_Input
{
    public static float GetAxisRaw(string axisName) { return Input.GetAxisRaw(axisName); }
}

public class vp_FPPlayerEventHandler : MonoBehaviour { }
