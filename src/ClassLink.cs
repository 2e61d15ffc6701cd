/*
 * Hides its renderer while the background is built and shows it again afterwards.
 */
using UnityEngine;

public class ClassLink : ClassDynamicObjects {

	// Use this for initialization
	public override void Start () {
		base.Start();
	}
	
	//----------------------------
    public override void actionBeforCreateBackground() {
        render.enabled = false; 
    }
    public override void actionAfterCreateBackground() {
        render.enabled = true;        
    }
    
    
}
