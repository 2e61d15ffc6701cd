/*
 * Uses a bouncing ease and puts the off-screen start point above the world screen's top by 2.5
 * times the element's height, the rect size over 100; startPos keeps the starting position.
 */
using UnityEngine;

public class ClassNameMenu2 : ClassBasePartStory
{
    private Vector3 startPos;
    public override void Start()
    {
        base.Start();
        startPos = transform.position;
        easeType = iTween.EaseType.easeOutBounce;
    }

    public override Vector3 getPointOutOfScreen()
    {
        float height = GetComponent<RectTransform>().rect.size.y / 100;
        float y = worldScreenSize.y + height * 2.5f;

        return new Vector3(transform.position.x, y, transform.position.z);
    }
}
