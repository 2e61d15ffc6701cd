/*
 * At start, hides the game object when the current mode is one it is flagged to hide in: kids,
 * regular or easy levels.
 */
using UnityEngine;

public class ClassBaseObject : MonoBehaviour
{
	public bool isHideIfKids;
	public bool isHideIfRegular;
	public bool isHideForEasy;

	public virtual void Start () {
		if( ClassFlags.IsKids ) {
			if( isHideIfKids ) {
				gameObject.SetActive(false);
			}
		}
		else {
			if( isHideIfRegular ) {
				gameObject.SetActive(false);
			}
		}
		
		if( ClassFlags.IsEasyLevels && isHideForEasy )
		{
			gameObject.SetActive(false);
		}
	}
}
