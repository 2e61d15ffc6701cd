/*
 * Uses a quadratic ease-out and puts the off-screen start point right of the world screen by 1.2
 * times the element's width, the rect size divided by 100.
 */
using UnityEngine;

public class ClassPartStory3 : ClassBasePartStory
{
    public override void Start()
    {
        base.Start();
        easeType = iTween.EaseType.easeOutQuad;
    }

    public override Vector3 getPointOutOfScreen()
    {
        float width = GetComponent<RectTransform>().rect.size.x / 100;
        float x = worldScreenSize.x + width * 1.2f ;
        return new Vector3(x, transform.position.y, transform.position.z);
    }
}
