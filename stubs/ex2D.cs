// Stand-in for ex2D, a Unity 2D plug-in: its sprite font label, plain, with the members this project uses.
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
    public string text;
    public Color topColor;
    public Color botColor;
}
