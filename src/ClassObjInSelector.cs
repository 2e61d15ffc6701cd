/*
 * Scrolls the object left 0.015 world units per frame and wraps it. Once its right edge, taken as
 * a quarter of the rect's xMax, passes the left screen edge, it reappears just past the right
 * edge. testOutScreen returns false, so the object never counts as off screen.
 */
using UnityEngine;

public class ClassObjInSelector : ClassBaseGameObject {
    private float xMax;
    private float speed;

    public override void Start()
    {
        base.Start();
        isRemoveFirstOutOfScreen = false;
        xMax = GetComponent<RectTransform>().rect.xMax / 4;
        speed = 0.015f;
    }

    public override bool testOutScreen()
    {
        return false;
    }

    public override void Update()
    {
        base.Update();
        Vector2 pos = transform.position;
        pos.x -= speed;
        if (pos.x + xMax > -worldScreenSize.x)
        {
            transform.position = pos;
        }
        else
        {
            pos.x = worldScreenSize.x + xMax;
            transform.position = pos;
        }
    }
}
