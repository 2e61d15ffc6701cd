// Stand-in for iTween (tweening script; no registry serves it): a small working replacement. Each call adds an iTween component to the target, which moves or scales it over time in its Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Only four ease types exist here, while iTween defines many more, such as linear and spring.
	/// </summary>
	public enum EaseType { easeOutQuad, easeInCubic, easeOutExpo, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	private string kind;
	private Hashtable args;
	private bool started;
	private bool stopped;
	private float delay;
	private float time = 1f;
	private float elapsed;
	private bool ignoreTimeScale;
	private EaseType easeType = EaseType.easeOutExpo;
	private LoopType loopType = LoopType.none;
	private string onComplete;
	private Vector3 from;
	private Vector3 to;

	public static Hashtable Hash(params object[] args){
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args){
		Launch(target, args, "move");
	}

	public static void ScaleTo(GameObject target, Hashtable args){
		Launch(target, args, "scale");
	}

	public static void PunchPosition(GameObject target, Hashtable args){
		Launch(target, args, "punch");
	}

	public static void Stop(GameObject target){
		foreach(iTween tween in target.GetComponents<iTween>()){
			tween.stopped = true;
			Destroy(tween);
		}
	}

	private static void Launch(GameObject target, Hashtable args, string kind){
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if(args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if(args.Contains("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		if(args.Contains("ignoretimescale")) tween.ignoreTimeScale = (bool)args["ignoretimescale"];
		if(args.Contains("looptype")) tween.loopType = (LoopType)args["looptype"];
		// Only the method name is read here; iTween's oncompletetarget and oncompleteparams are
		// ignored, so the message always goes to the tweened object.
		if(args.Contains("oncomplete")) tween.onComplete = (string)args["oncomplete"];
		if(args.Contains("easetype")){
			object ease = args["easetype"];
			tween.easeType = ease is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)ease) : (EaseType)ease;
		}
	}

	// Start values are taken when the tween begins (after its delay); a tween that begins ends the
	// other running tweens of its kind on the object.
	private void begin(){
		started = true;
		foreach(iTween other in GetComponents<iTween>()){
			if(other != this && other.kind == kind && other.started && !other.stopped){
				other.stopped = true;
				Destroy(other);
			}
		}
		if(kind == "scale"){
			from = transform.localScale;
		}else{
			from = transform.position;
		}
		if(kind == "punch"){
			to = Vector3.zero;
		}else if(args.Contains("position")){
			to = (Vector3)args["position"];
		}else{
			to = from;
		}
		if(args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if(args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if(args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
	}

	void Update(){
		if(stopped) return;
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if(!started){
			delay -= dt;
			if(delay > 0f) return;
			begin();
		}
		elapsed += dt;
		if(elapsed < time){
			apply(elapsed / time);
			return;
		}
		if(loopType == LoopType.loop){
			elapsed -= time;
			apply(elapsed / time);
			return;
		}
		if(loopType == LoopType.pingPong){
			elapsed -= time;
			Vector3 end = to;
			to = from;
			from = end;
			apply(elapsed / time);
			return;
		}
		apply(1f);
		stopped = true;
		Destroy(this);
		if(onComplete != null){
			gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void apply(float t){
		if(kind == "punch"){
			// A shake of the given size that dies away and ends where it began.
			float shake = t >= 1f ? 0f : Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * 2f * Mathf.PI / 0.3f);
			transform.position = from + to * shake;
			return;
		}
		Vector3 value = from + (to - from) * ease(t);
		if(kind == "scale"){
			transform.localScale = value;
		}else{
			// Always the world position here; iTween's islocal option for MoveTo is not read.
			transform.position = value;
		}
	}

	private float ease(float t){
		switch(easeType){
			case EaseType.easeOutQuad:
				return 1f - (1f - t) * (1f - t);
			case EaseType.easeInCubic:
				return t * t * t;
			case EaseType.easeOutBounce:
				return bounce(t);
			default:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		}
	}

	// Four falling arcs, each bounce lower than the one before.
	private static float bounce(float t){
		const float k = 7.5625f;
		if(t < 1f / 2.75f) return k * t * t;
		if(t < 2f / 2.75f){ t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
		if(t < 2.5f / 2.75f){ t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return k * t * t + 0.984375f;
	}
}
