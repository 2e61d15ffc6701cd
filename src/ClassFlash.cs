using UnityEngine;

/// <summary>
/// Blinks the highlight of a rope object that the aimed rope can reach.
/// </summary>
public class ClassFlash : MonoBehaviour {

	public float step = 0.05f;

	SpriteRenderer render;
	bool isFlash;
	float alpha = 1;

	// startFlash can come before Start, so the renderer is taken here.
	void Awake(){
		render = GetComponent<SpriteRenderer>();
	}

	public void startFlash(){
		isFlash = true;
	}

	public void stopFlash(){
		isFlash = false;
		gameObject.SetActive(false);
	}

	void Update(){
		if(!isFlash){
			return;
		}
		// Alpha goes down to 0.2 and back up to 1, step by step each frame.
		alpha -= step;
		if(alpha < 0.2f || alpha > 1){
			step = -step;
			alpha = Mathf.Clamp(alpha, 0.2f, 1);
		}
		Color c = render.color;
		c.a = alpha;
		render.color = c;
	}
}
