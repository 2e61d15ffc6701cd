/*
 * Lets a clip be frozen on a frame number and resumed, by setting the Animator's speed to 0 or 1;
 * frames are counted at 60 per second of clip length.
 */
using UnityEngine;


public class ClassBaseAnimation : MonoBehaviour {


    public  Animator anim;

    private float lastAnimLengh;
    public  bool isPlaying ;
    private string lastNameAnim=string.Empty;


	// Use this for initialization
	virtual public void Start () {
        anim = GetComponent<Animator>();
	}
	
	 
    public void gotoAndStop (string nameAnim, int numFrame)
	{
        float lentgh = getAnimLengh (nameAnim);
        // Frame numbers start at 1, so a 2-second clip (120 frames) at frame 61 gives 60/120 = 0.5
        // normalized time.
        float pos = 1f / lentgh * ( numFrame - 1);
        anim.Play( nameAnim, 0, pos );
		anim.speed = 0;		
	}
	
    
    virtual public void playAnimate () 
	{
		anim.speed = 1f;
		isPlaying = true;
	}


    virtual public void stopAnimate()
    {
        anim.speed = 0.0f;
        isPlaying = false;
    }
	 

    public float getAnimLengh( string nameAnim) {
        RuntimeAnimatorController ac = anim.runtimeAnimatorController;
        lastAnimLengh = 0;
        for (int i = 0; i < ac.animationClips.Length; i++)
        {
            if (ac.animationClips[i].name == nameAnim)
            {
                // When several clips share the name, the last match wins.
                lastAnimLengh = ac.animationClips[i].length * 60;
            }
        } 

        return  lastAnimLengh;
    }


  
}
