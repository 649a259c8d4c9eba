/*
 * Drives a map icon's sprite: it starts fully opaque when the item has no fade-out delay, shows
 * the item's content as a tooltip when there is any, and scales the icon on hover through HOTween.
 * Each frame it also copies the base alpha onto the sprite.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIMapIcon : NJG.UIMapIconBase
{
    public UISprite sprite;

    protected override void Start ()
    {
        if (item.fadeOutAfterDelay == 0f)
        {
            sprite.alpha = 1f;
        }

        base.Start();
    }
    
    protected virtual void OnTooltip(bool show)
    {
		if (string.IsNullOrEmpty(item.content) == false)
		{
			if (show)
			{
				UICustomTooltip.Show(item.content);
			}
			else
			{
				UICustomTooltip.Hide();
			}
		}
    }

    protected virtual void OnHover(bool isOver)
    {
        if (isOver)
        {
            if(isLooping == false)
            {
                this.tweenParms.Prop("localScale", onHoverScale).Ease(Holoville.HOTween.EaseType.EaseOutExpo);
                // Enter uses a quick 0.1 s grow, and exit uses a slower 0.3 s return to unit
                // scale.
                Holoville.HOTween.HOTween.To(cachedTransform, 0.1f, this.tweenParms);                
            }
        }
        else
        {
			if(isLooping == false)
			{
				this.tweenParms.Prop("localScale", Vector3.one).Ease(Holoville.HOTween.EaseType.EaseOutExpo);
				Holoville.HOTween.HOTween.To(cachedTransform, 0.3f, this.tweenParms);
			}
        }
    }

    void Update(){
        // Assigns only when the values differ, so the sprite is not rewritten every frame.
        if(sprite.alpha != alpha){
            sprite.alpha = alpha;
        }    
    }
}
