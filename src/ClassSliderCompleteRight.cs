/*
 * On Awake the slider shrinks to zero scale, and a frame counter then drives it. At count 2,
 * waitABit restores its scale, saves its position as the centre and moves it off screen. At count
 * 30 it tweens back to the centre, except before level 3 or in kids mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassSliderCompleteRight : ClassBaseGameObject
{
    protected Vector3 startScale;
    protected int timerStart;

    protected Vector3 centerPos;
    protected float speedMove;

	override public void Start()
	{
		base.Start ();

        timerStart = 0;

        speedMove = 0.9f;
    }

    void Awake()
	{
        startScale = gameObject.transform.localScale;
        gameObject.transform.localScale = new Vector3(0,0,0);
    }

	virtual public Vector3 getPointOutOfScreen()
	{
        float sizeSlider = gameObject.GetComponent<RectTransform>().rect.size.x/100f;

        // worldScreenSize.x plus half the slider's width, where the width in UI units is divided
        // by 100 to give world units.
        float outOfScreenPos = worldScreenSize.x + sizeSlider/2f;

        return new Vector3(outOfScreenPos, gameObject.transform.position.y, gameObject.transform.position.z);
    }

	virtual public void waitABit()
    {
        gameObject.transform.localScale = startScale;

        centerPos = gameObject.transform.position;

        gameObject.transform.position = getPointOutOfScreen();
    }

    public void startMoveToCenter()
    {
        if(ClassLevelController.NumLevel < 3) return;

        if(ClassFlags.IsKids == true) return;

        ClassLevelMenu.HideShowAllButtons(false);

        Hashtable hash = new Hashtable();

        hash.Add("position", centerPos);
        hash.Add("time", speedMove);
        hash.Add("looptype", iTween.LoopType.none);
        // Runs on unscaled time, so a zero Time.timeScale does not stall the tween. When it
        // finishes, iTween calls stopedInCenter.
        hash.Add("ignoretimescale", true);
        hash.Add("oncomplete", "stopedInCenter");
        iTween.MoveTo(gameObject, hash);
    }

	/// <summary>
	/// Overridden as an empty method, so the base implementation never runs for this slider.
	/// </summary>
	override public void removeFirstIfOutOfScreen()
	{
	}

	override public void Update()
	{
		base.Update ();

		timerStart+=1;

		if(timerStart == 2)
		{
            waitABit();
		}

		if(timerStart == 30)
		{
            startMoveToCenter();
		}
	}

    public void clickAds()
    {
        ClassUnityAds.ShowVideoAd(false);
    }
}
