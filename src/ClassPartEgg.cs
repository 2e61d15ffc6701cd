/*
 * Shows one wardrobe part of a piggy as a single frozen frame. Each instance joins a static list
 * on Start and leaves it on destroy, so the static GotoAndStopNumFrame can set every live part to
 * one frame. One fixed step after Start it reads the chosen wardrobe from PlayerPrefs and picks a
 * frame from that and its piggy's id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ClassPartEgg : ClassBaseAnimation {
	
	[HideInInspector]
	public string nameAnim = string.Empty;
	[HideInInspector]
	public ClassPiggyAnimation piggyParent;
	
	[HideInInspector]
	public bool isHideHatIfDefoultWardrobe;
	
	public int realFrame;
	//--------------------------------------------------------------
	
	
	public override void Start()
	{
		base.Start();
		
		stopAnimate();
		
		ArrPartEgg.Add(this);
		
		// The part's grandparent must carry a ClassPiggyAnimation.
		piggyParent = transform.parent.parent.GetComponent<ClassPiggyAnimation>();
		
		StartCoroutine(waitSetNeedFrame());
	}
	
	
	IEnumerator waitSetNeedFrame () {
		
		yield return new WaitForFixedUpdate();
			setNeedFrame();
	}
	
	static ArrayList ArrPartEgg = new ArrayList();
	static int counterNextFrame = 0;
	
	static void GotoAndStopNumFrame (int numFrame) {
		
		foreach (ClassPartEgg mPartEgg in ArrPartEgg) {
			mPartEgg.gotoAndStopNumFrame(numFrame);
		}
		
	}
	
	//--------------------------------------------------------
	
	public virtual void gotoAndStopNumFrame (int numFrame) {
		gotoAndStop (nameAnim, numFrame);
	}
	
	public virtual void setNeedFrame() {
		
		string nameWardrobe = PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);
		int firstZeroFrame = 1;
		// An unknown wardrobe name keeps the base of 1, the same as the default.
		if (nameWardrobe == ClassIconSliderWardrobe.DEFAULT) {
			firstZeroFrame = 1;
		}
		if (nameWardrobe == ClassIconSliderWardrobe.SUMMER) {
			firstZeroFrame = 2;
		}
		if (nameWardrobe == ClassIconSliderWardrobe.AUTUMN) {
			firstZeroFrame = 6;
		}
		if (nameWardrobe == ClassIconSliderWardrobe.WINTER) {
			firstZeroFrame = 10;
		}
		if (nameWardrobe == ClassIconSliderWardrobe.WIKING) {
			firstZeroFrame = 14;
		}
		if (nameWardrobe == ClassIconSliderWardrobe.PIRATE) {
			firstZeroFrame = 18;
		}
		// Example: autumn has base 6, so with a piggy id of 2 the frame is 8. The default forces
		// frame 1 for every id and hides the parts flagged isHideHatIfDefoultWardrobe.
		realFrame = firstZeroFrame + piggyParent.numID_ForWardRobe;
		if (firstZeroFrame == 1) {
			realFrame = 1;
			if (isHideHatIfDefoultWardrobe) {
				gameObject.SetActive(false);
				return;
			}
		}
		gotoAndStopNumFrame (realFrame);
	}
	
	void OnDestroy()
	{
		ArrPartEgg.Remove(this);
	}
	
	
}
