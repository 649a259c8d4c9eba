/*
 * Extends the arrow base with a sprite field that the Inspector hides.
 */
using UnityEngine;

public class UIMapArrow : NJG.UIMapArrowBase
{
    [HideInInspector]
	public UISprite			sprite;
}
