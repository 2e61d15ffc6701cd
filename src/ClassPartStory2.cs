/*
 * Puts the off-screen start point above the world screen's top by 1.2 times the element's height,
 * the rect size divided by 100.
 */
using UnityEngine;

public class ClassPartStory2 : ClassBasePartStory {
    public override Vector3 getPointOutOfScreen()
    {
        float height = GetComponent<RectTransform>().rect.size.y / 100;
        float y = worldScreenSize.y + height * 1.2f;

        return new Vector3(transform.position.x, y, transform.position.z);
    }
}
