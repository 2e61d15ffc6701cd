/*
 * A story element that bounces into place and leaves the screen by moving straight up.
 */
using UnityEngine;

public class ClassNameMenu : ClassBasePartStory {
	
	Vector3 startPos;
    public Canvas cnvs;
	// Use this for initialization
	public override void Start () {
		base.Start();
		startPos = transform.position;
        
        
        easeType = iTween.EaseType.easeOutBounce;
	}
	
	public override Vector3 getPointOutOfScreen() {
		
        // The rect height divided by 100 sets the gap: a height of 200 gives 2, so the target is 5
        // units above worldScreenSize.y.
        float diam = GetComponent<RectTransform>().rect.size.y/100 ;
        
		float newY = worldScreenSize.y + diam*2.5f;
		return new Vector3 (transform.position.x, newY, transform.position.z);
	}
	
}
