// Stand-in for the UI kit's UILabel: holds the text to draw; drawing it is the renderer's work.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
