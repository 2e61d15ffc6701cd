/*
 * Scrolls the level-selector content vertically between maxY and 0 with the mouse or touch, then
 * lets it coast with decaying speed after release. Update tracks the drag from frame to frame.
 * isMoveWas marks a drag of more than 0.3 world units, and every stop writes the Y position to
 * PlayerPrefs. On start it scrolls to the current level, or in kids mode restores the saved
 * position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClassSelectorScroll : ClassBaseGameObject, IPointerDownHandler {
	private Vector3 startPos;
	private Vector3 lastMousePos;
	private Vector3 startMousePos;
	private Vector3 lastPos;
	private Vector3 oldPos;
	private bool isDrag;

	public bool isMoveWas = false;

	public float maxY;

	private bool isSlowDown;
	private float speed;
	public static ClassSelectorScroll SelectorScroll;

	public Text textDebug;

	public AudioClip soundClick;
	[HideInInspector]
	public AudioSource audioSours;

	private bool isClickOnIconLevel;

	public static string REMEMBER_POSITION = "REMEMBER_POSITION";

	public override void Start () {
		base.Start();
		textDebug.gameObject.SetActive(false);
		audioSours = gameObject.AddComponent<AudioSource>();
		startPos = transform.position;
		isMoveWas = false;
		SelectorScroll = this;
		if(!ClassFlags.IsKids){
			StartCoroutine(calculateStartPos());//один кадр выждем для корретной обработки клика по иконке уровня
		}else{
			transform.position = new Vector3(transform.position.x, getRememberPosition(), transform.position.z);
		}
	}

	private IEnumerator calculateStartPos(){
		// The icon's Y is negated and clamped to the range maxY to 0. For example, an icon at Y 5
		// with maxY -20 gives -5.
		yield return new WaitForFixedUpdate();
		float posY = -ClassIconLevel.GetCurrentPositionY();

		posY = Mathf.Clamp(posY, maxY, 0);
		transform.position = new Vector3(0, posY, transform.position.z);
	}

	public void OnPointerDown (PointerEventData eventData){
		moveHasStoped();
	}

	public void OnMouseDown (){
		
	}

	public void goNewPosY(float newPosY){
		// Shifts the target by the negated offset and then clamps it. For example, content at -4
		// with newPosY 2 aims for -6. The base class's startMoveTo performs the move.
		float posY = -newPosY + transform.position.y;
		posY = Mathf.Clamp(posY, maxY, 0);
		startMoveTo(new Vector3(transform.position.x, posY, transform.position.z),
					0.3f,
					new Vector3(0, 0, transform.position.z));
	}

	/// <summary>
	/// Every stop saves the position, including a tap through OnPointerDown and an icon click.
	/// </summary>
	public override void moveHasStoped (){
		base.moveHasStoped();

		setRememberPosition();
	}

	public override void removeFirstIfOutOfScreen (){

	}

	public void mouseDown (){
		
	}

	public override void Update (){
		base.Update();

		// Update does nothing while a button is held, after an icon click (that flag stays set for
		// the life of this object), or while gameplay is paused.
		if(ClassBaseButton.IsMouseDown){
			return;
		}
		if(isClickOnIconLevel){
			return;
		}

		if(ClassLevelController.IsGamePlayPause){
			return;
		}

		// A new press stops any running move, and on the first frame of a drag it records where
		// the press began.
		if(Input.GetMouseButton(0)){
			if(isMove){
				moveHasStoped();
			}
			if(!isDrag){
				isDrag = true;
				isSlowDown = false;
				lastMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				startMousePos = lastMousePos;
			}
		}else {
			if(isDrag){
				isDrag = false;
				isMoveWas = false;
				isSlowDown = true;
				// Release speed is the last frame's displacement, because oldPos holds the
				// position from before the final drag step.
				speed = transform.position.y - oldPos.y;
			}
			if(isSlowDown){
				// Speed loses 10% each frame, so 0.5 becomes 0.45, then 0.405. Coasting ends when
				// the speed reaches 0.001 or the next step would leave the range between maxY and
				// 0, and then the content snaps to that edge.
				float newPosY = transform.position.y + (speed *= 0.9f);
				if(Mathf.Abs(speed) > 0.001f && newPosY < 0 && newPosY > maxY){
					transform.position = new Vector3(0, transform.position.y + speed, startPos.z);
				}else{
					isSlowDown = false;
					if(newPosY > 0){
						transform.position = new Vector3(0, 0, startPos.z);
					}
					if(newPosY < maxY){
						transform.position = new Vector3(0, maxY, startPos.z);
					}
				}
			}
		}

		if(isDrag){
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float deltaY = mousePos.y - lastMousePos.y;
			float startDeltaDist = Mathf.Abs(mousePos.y - startMousePos.y);
			float newPosY = transform.position.y + deltaY;
			// The drag is clamped between maxY and the starting Y.
			if(newPosY > startPos.y){
				newPosY = startPos.y;
			}
			if(newPosY <= maxY){
				newPosY = maxY;
			}
			// isMoveWas turns true once the pointer is more than 0.3 world units from where the
			// press began, and it is cleared on release.
			if(startDeltaDist > 0.3f){
				isMoveWas = true;
			}
			oldPos = transform.position;

			transform.position = new Vector3(0, newPosY, startPos.z);

			lastPos = transform.position;
			lastMousePos = mousePos;
		}
	}

	public void clickOnIconLevel(){
		isClickOnIconLevel = true;
		moveHasStoped();
	}

	private void setRememberPosition(){
		PlayerPrefs.SetFloat(REMEMBER_POSITION, transform.position.y);
	}

	private float getRememberPosition(){
		return PlayerPrefs.GetFloat(REMEMBER_POSITION);
	}

	/// <summary>
	/// The static SelectorScroll is cleared before the base teardown runs.
	/// </summary>
	public override void destroy (){
		//автосохранение на всякий случай при выходе из игры
		setRememberPosition();

		SelectorScroll = null;
		base.destroy();
	}
}
