using UnityEngine;

/// <summary>
/// Holds the shot settings that script_menuJogo writes and script_joystickFrontal reads.
/// </summary>
public class script_joystick : MonoBehaviour
{
    public static bool tipoInversaoMouse;
    public static float velocidadeDoLineRender;
}
