/*
 * Gathers static helpers that share no state. One renders a camera off-screen into a sprite. The
 * rest do plane geometry on floats and Vector2, and one derives a camera size from the screen's
 * aspect ratio.
 */
using UnityEngine;

public class ClassMath : MonoBehaviour {
    public static Sprite GetScreenShot(Camera camera, int resWidth, int resHeight)
    {
        // The camera draws into this texture instead of the screen until targetTexture is reset.
        // ReadPixels reads from RenderTexture.active, which is why active is set before reading.
        RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
        camera.targetTexture = rt;
        Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
        camera.Render();
        RenderTexture.active = rt;
        screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
        screenShot.Apply();
        // Both are cleared before the texture is destroyed, so the camera draws to the screen
        // again.
        camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        return Sprite.Create(screenShot, new Rect(0, 0, screenShot.width, screenShot.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Проверяет, пересекаются ли два отрезка
    /// </summary>
    public static bool GetIsIntersection(float ax1, float ay1, float ax2, float ay2, float bx1, float by1, float bx2, float by2)
    {
        // V1 and V2 are cross products telling which side of segment b each end of a lies on; V3
        // and V4 do the same for b's ends against a. Opposite sides or a zero product in both
        // pairs count as crossing, so touching endpoints return true. Collinear segments make all
        // four values zero and return true whether or not they overlap.
        float V1 = (bx2 - bx1) * (ay1 - by1) - (by2 - by1) * (ax1 - bx1);
        float V2 = (bx2 - bx1) * (ay2 - by1) - (by2 - by1) * (ax2 - bx1);
        float V3 = (ax2 - ax1) * (by1 - ay1) - (ay2 - ay1) * (bx1 - ax1);
        float V4 = (ax2 - ax1) * (by2 - ay1) - (ay2 - ay1) * (bx2 - ax1);

        return (V1 * V2 <= 0 && V3 * V4 <= 0);
    }

    public static float GetDistance_Point_to_Segment(Vector2 P, Vector2 P0, Vector2 P1)
    {
        Vector2 v = P1 - P0;
        Vector2 w = P - P0;

        // c1 is the projection of w onto v; zero or less means P0 is the nearest point.
        float c1 = Vector2.Dot(w, v);
        if (c1 <= 0)
            return Vector2.Distance(P, P0);

        float c2 = Vector2.Dot(v, v);
        // A projection reaching the segment's full length means P1 is nearest. A zero-length
        // segment is handled above, because c1 is then 0.
        if (c2 <= c1)
            return Vector2.Distance(P, P1);

        // b is the fraction along the segment of the perpendicular's foot. For example, P (1,1),
        // P0 (0,0) and P1 (2,0) give c1 2, c2 4, b 0.5, Pb (1,0) and a distance of 1.
        float b = c1 / c2;
        Vector2 Pb = P0 + b * v;
        return Vector2.Distance(P, Pb);
    }

    public static float GetSizeForCamera()
    {
        float aspectRatio = (float)Screen.width / Screen.height;//1.323529
        float newSize = 2 * ClassConstants.MIN_SIZE_CAMERA / aspectRatio;//2*8/1.77 = 9.03 2*8/1.(3)=12
        // Clamp keeps the size between the two ClassConstants bounds whatever the aspect ratio.
        return Mathf.Clamp(newSize, ClassConstants.MIN_SIZE_CAMERA, ClassConstants.MAX_SIZE_CAMERA);
    }

    public static Quaternion GetRotationToPoint(Vector2 pointFrom, Vector2 pointTo) {
        Vector3 relative = (pointTo - pointFrom).normalized;
        // Atan2 gives the direction's angle in degrees, counterclockwise from +x, and the rotation
        // is about z. Equal points normalize to zero and give angle 0.
        float angle = Mathf.Atan2(relative.y, relative.x) * Mathf.Rad2Deg;
        return Quaternion.AngleAxis(angle, Vector3.forward);
    }


    //Даны две точки определяющие отрезок и расстояние от первой точки. Найдите точку, выходящаю из первой точки,
    //принадлежащую этой прямой и отстоящую от первой точки на заданное расстояние.
  public static Vector2 getPointOnSegment(Vector2 start, Vector2 end, float distance)
    {
        Vector2 result = new Vector2();
        if (distance == 0)
        {
            result = start;
        }
        else
        {
            // distance is not clamped, so larger values land past end and negative ones behind
            // start. For example, start (0,0), end (3,4) and distance 2 give len 5, fraction 0.4
            // and result (1.2, 1.6).
            float len = Mathf.Sqrt((start.x - end.x) * (start.x - end.x) + (start.y - end.y) * (start.y - end.y));
            // Coincident points give no direction, so start is returned.
            if (len == 0)
            {
                result = start;
            }
            else
            {
                len = distance / len;
                result.x = start.x + len * (end.x - start.x);
                result.y = start.y + len * (end.y - start.y);
            }
        }
        return result;
    }
}
