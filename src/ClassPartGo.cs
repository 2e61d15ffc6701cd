/*
 * setMyBoom hands the given ClassBoom on to the assigned boomRay.
 */
using UnityEngine;

public class ClassPartGo : MonoBehaviour {
    public ClassBoomRay boomRay;

    public void setMyBoom (ClassBoom myBoom)
    {
        boomRay.setMyBoom(myBoom);
    }
}
