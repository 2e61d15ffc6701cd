/*
 * Sets an expo ease-out and puts the off-screen start point below the world screen's bottom by
 * twice the panel's height, taken as the rect size divided by 100.
 */
using UnityEngine;

public class ClassMovePanelButtonMenu : ClassBasePartStory
{
    public override void Start()
    {
        base.Start();
        easeType = iTween.EaseType.easeOutExpo;
    }
    public override Vector3 getPointOutOfScreen()
    {
        float height = GetComponent<RectTransform>().rect.size.y / 100;
        float y = -worldScreenSize.y - height * 2;

        return new Vector3(transform.position.x, y, transform.position.z);
    }
}
