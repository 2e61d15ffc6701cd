using UnityEngine;

public class ClassAutorisationButton : ClassBaseButton
{
	// Update is called once per frame
	void Update () {
		
		// Enabled only while the user is signed in; the value is written only when it changes.
		if( but.interactable != Social.localUser.authenticated ) {
			but.interactable = Social.localUser.authenticated;
		}
	}
}
