/*
 * Counts trigger entries by objects tagged egg. On exactly the second one it activates tutNext and
 * clears isLive; later entries change nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ClassLevel3StartFinger : ClassBaseGameObject {
    private int n = 0;
    public ClassTutForLevel2 tutNext;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "egg")
        {
            n++;
            if (n == 2)
            {
                tutNext.gameObject.SetActive(true);
                isLive = false;
            }
        }
    }	
}
