// Stand-in for the UI kit's UI2DSprite: holds the sprite to draw; drawing it is the renderer's work.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}
