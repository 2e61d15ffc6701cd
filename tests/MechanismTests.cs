/*
 * Tests the level mechanisms that the pointer and triggers drive (platforms, buttons and valves
 * with their joint motors, ropes and rope cutting, bubbles, crates that crack or blow up, mass and
 * crack areas, fans and hints) and the ClassMath helpers. level builds a level scene with the
 * controllers and the rope prefabs they instantiate. solid and mechanism place physics objects
 * with the children the tested classes look up. press, release and tap turn world coordinates into
 * pointer input and step one frame each. Trigger and collision callbacks are sent directly with
 * SendMessage, so each test fixes exactly which contacts happen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class MechanismTests : GameTest {
	// The level scene n: its camera, the level controller, and the mouse and rope controllers with the prefabs they make.
	static void level(int n = 1){
		// A frame lets the load apply before the camera is placed. Both rope links share one blank
		// Sprite, a one-unit square, and a last frame lets the placed controllers start before the
		// test adds its own objects.
		SceneManager.LoadScene(n);
		Frames(1);
		PlaceCamera();
		Place<ClassLevelController>("levelController", c => c.gameObject.AddComponent<SpriteRenderer>());
		Place<ClassControllerMouseObjects>("mouseObjects");
		Place<ClassControlRopes>("ropes", c => {
			c.dyrka = asset("dyrka", typeof(ClassDyrka));
			c.prefabCutLine = asset("cutLine", typeof(ClassCutLine));
			child(c.prefabCutLine, "line", typeof(ClassLine));
			c.prefabRope = asset("rope", typeof(ClassRope));
			ClassRope rope = c.prefabRope.GetComponent<ClassRope>();
			rope.link1 = child(c.prefabRope, "link1", typeof(SpriteRenderer));
			rope.link2 = child(c.prefabRope, "link2", typeof(SpriteRenderer));
			rope.link1.GetComponent<SpriteRenderer>().sprite = rope.link2.GetComponent<SpriteRenderer>().sprite = new Sprite();
			rope.prisoska = child(c.prefabRope, "prisoska");
		});
		Frames(1);
	}

	static GameObject asset(string name, params Type[] types){
		// Flagged isAsset because the controllers' prefab fields hold templates to instantiate,
		// not objects of the scene.
		GameObject go = new GameObject(name);
		go.isAsset = true;
		foreach(Type t in types){
			go.AddComponent(t);
		}
		return go;
	}

	static GameObject child(GameObject parent, string name, params Type[] types){
		GameObject go = new GameObject(name);
		// SetParent with false keeps the local transform, so a new child sits exactly on its
		// parent.
		go.transform.SetParent(parent.transform, false);
		foreach(Type t in types){
			go.AddComponent(t);
		}
		return go;
	}

	/// <summary>
	/// A body with kinematic set takes no force, so tests that measure a push use a non-kinematic
	/// one.
	/// </summary>
	static T solid<T>(Vector2 pos, bool kinematic, Action<T> wire = null) where T : ClassStaticObjects {
		return Place<T>(typeof(T).Name, o => {
			o.transform.position = pos;
			o.gameObject.AddComponent<BoxCollider2D>();
			o.gameObject.AddComponent<SpriteRenderer>();
			o.gameObject.AddComponent<Rigidbody2D>().isKinematic = kinematic;
			wire?.Invoke(o);
		});
	}

	// A tapped mechanism with the children its Start looks up ("Light", "areaMouseReact"; a rope object's "prisoska" and "flash").
	static T mechanism<T>(Vector2 pos, Action<T> wire = null) where T : ClassMouseSelectedObjects {
		return solid<T>(pos, true, m => {
			child(m.gameObject, "Light", typeof(SpriteRenderer));
			child(m.gameObject, "areaMouseReact");
			// Only rope objects get prisoska and flash; tests read the flash's activeSelf to see
			// which objects light up while a rope is aimed.
			if(m is ClassRopeObject){
				child(m.gameObject, "prisoska");
				child(m.gameObject, "flash", typeof(SpriteRenderer), typeof(ClassFlash));
			}
			wire?.Invoke(m);
		});
	}

	static ClassRopeObject ropeObject(float x, float y){
		return mechanism<ClassRopeObject>(new Vector2(x, y));
	}

	static GameObject flash(ClassRopeObject o){
		return o.transform.FindChild("flash").gameObject;
	}

	/// <summary>
	/// Takes (640, 360) as the screen centre and 360 pixels as orthographicSize world units: with
	/// orthographicSize 5, k is 72 and world (1, 0) becomes pixel (712, 360). The pointer stays
	/// held.
	/// </summary>
	static void press(float x, float y){
		float k = 360f / Camera.main.orthographicSize;
		Input.SetPointer(new Vector3(640f + x * k, 360f + y * k, 0f), true);
		Frames(1);
	}

	static void release(){
		// Lifts at the last pointer position, so the release lands where the press or drag ended.
		Input.SetPointer(Input.mousePosition, false);
		Frames(1);
	}

	static void tap(float x, float y){
		press(x, y);
		release();
	}

	[Theory]
	[InlineData(false, 180f, 1f)]
	[InlineData(true, 90f, -1f)]
	public void pressedPlatformLightsAndDrivesItsSliderMotorTowardThePointerUntilReleased(bool vertical, float angle, float sign){
		level();
		ClassMovePlatform p = mechanism<ClassMovePlatform>(Vector2.zero, m => {
			m.isVerticalCours = vertical;
			m.sliderJoints = m.gameObject.AddComponent<SliderJoint2D>();
		});
		Frames(1);
		// The first press selects and lights the platform and sets the slider angle: 180 for
		// horizontal travel and 90 for vertical.
		press(0.2f, 0.2f);
		Assert.True(p.isSelected && p.lightObject.activeSelf);
		Assert.Equal(angle, p.sliderJoints.angle);
		// Two units past the first press, the motor is expected at 20; far out at (15, 15) it is
		// expected at 130. The vertical case gives the same sizes with the opposite sign.
		press(2.2f, 2.2f);
		Assert.Equal(20f * sign, p.sliderJoints.motor.motorSpeed, 2);
		press(15f, 15f);
		Assert.Equal(130f * sign, p.sliderJoints.motor.motorSpeed, 2);
		release();
		Assert.False(p.isSelected || p.lightObject.activeSelf);
		Assert.Equal(0f, p.sliderJoints.motor.motorSpeed);
	}

	[Fact]
	public void tapSelectsOnlyInsideTheReactAreaAndATapOnEmptySpaceDeselects(){
		level();
		ClassMouseSelectedObjects m = mechanism<ClassMouseSelectedObjects>(Vector2.zero, o => {
			// The react area is a 0.4 x 1 box at local x 0.3, covering x 0.1 to 0.5: a tap at -0.3
			// falls outside it, a tap at 0.3 inside, and a tap at (3, 3) hits nothing and
			// deselects.
			o.isMouseReactOnlyArea = true;
			GameObject area = o.transform.FindChild("areaMouseReact").gameObject;
			area.transform.localPosition = new Vector3(0.3f, 0f, 1f);
			area.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 1f);
		});
		Frames(1);
		tap(-0.3f, 0f);
		Assert.False(m.isSelected);
		tap(0.3f, 0f);
		Assert.True(m.isSelected && m.lightObject.activeSelf);
		tap(3f, 3f);
		Assert.False(m.isSelected || m.lightObject.activeSelf);
	}

	[Fact]
	public void jumpPlatformRisesToItsLimitThenEasesDownAndOnlyThenJumpsAgain(){
		level();
		// The slider's connected body; setting its position by hand puts the platform at its limit
		// (max 1) and later back at rest.
		Rigidbody2D top = new GameObject("top", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
		ClassJumpPlatform j = mechanism<ClassJumpPlatform>(Vector2.zero, m => {
			m.speedMove = 5f;
			m.sliderJoints = m.gameObject.AddComponent<SliderJoint2D>();
			m.sliderJoints.connectedBody = top;
			m.sliderJoints.limits.max = 1f;
		});
		Frames(1);
		tap(0f, 0f);
		Assert.Equal(5f, j.sliderJoints.motor.motorSpeed);
		// The motor lifts the platform's body to the limit, then brings it back.
		top.position = new Vector2(0f, 1f);
		Frames(2);
		// Once at the limit the motor reverses and shrinks by 0.6 per frame: -4.4, then -3.2 two
		// frames later with that tap ignored, and -0.2 within ten more frames. Only when the body
		// is back at 0 does a tap start again at 5.
		Assert.Equal(-4.4f, j.sliderJoints.motor.motorSpeed, 3);
		tap(0f, 0f);
		Assert.Equal(-3.2f, j.sliderJoints.motor.motorSpeed, 3);
		Frames(10);
		Assert.Equal(-0.2f, j.sliderJoints.motor.motorSpeed, 3);
		top.position = Vector2.zero;
		Frames(1);
		tap(0f, 0f);
		Assert.Equal(5f, j.sliderJoints.motor.motorSpeed);
	}

	[Fact]
	public void moveButtonSendsItsSliderOneWayThenTheOtherOnEachTap(){
		level();
		ClassMoveButton b = mechanism<ClassMoveButton>(Vector2.zero, m => {
			m.sliderJoints = m.gameObject.AddComponent<SliderJoint2D>();
			// The speed set here is expected to be cleared to 0 at start and then used as the size
			// for taps, which alternate +3 and -3.
			m.sliderJoints.motor.motorSpeed = 3f;
		});
		Frames(1);
		Assert.Equal(0f, b.sliderJoints.motor.motorSpeed);
		tap(0f, 0f);
		Assert.Equal(3f, b.sliderJoints.motor.motorSpeed);
		tap(0f, 0f);
		Assert.Equal(-3f, b.sliderJoints.motor.motorSpeed);
	}

	[Fact]
	public void ventilTurnsItsHingeMotorWithThePointerIgnoringJumpsAndStopsOnRelease(){
		level();
		Rigidbody2D platform = new GameObject("platform", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
		// Kinematic until the valve is pressed, which is expected to make it dynamic.
		platform.isKinematic = true;
		ClassRotateVentil v = mechanism<ClassRotateVentil>(Vector2.zero, m => {
			m.koefMotorSpeed = 1f;
			m.gameObject.AddComponent<HingeJoint2D>().connectedBody = platform;
		});
		HingeJoint2D hinge = v.GetComponent<HingeJoint2D>();
		Frames(1);
		press(0.4f, 0f);
		Assert.False(platform.isKinematic);
		Frames(2);
		// Turning the pointer 20 degrees around the valve at radius 0.4 gives motor speed 20 with
		// koefMotorSpeed 1. The next press jumps 110 degrees to straight below and is expected to
		// leave the speed at 20.
		press(0.4f * Mathf.Cos(20f * Mathf.Deg2Rad), 0.4f * Mathf.Sin(20f * Mathf.Deg2Rad));
		Assert.Equal(20f, hinge.motor.motorSpeed, 1);
		press(0f, -0.4f);
		Assert.Equal(20f, hinge.motor.motorSpeed, 1);
		release();
		Assert.Equal(0f, hinge.motor.motorSpeed);
	}

	[Fact]
	public void rotateRopeTurnsOnlyWhileItsHookHoldsARopeAndWindsTheRopesJoint(){
		level();
		ClassRotateRope ventil = mechanism<ClassRotateRope>(new Vector2(3f, 3f), v => {
			v.alterRope = child(v.gameObject, "alterRope");
			foreach(string n in new[]{ "left0", "left1", "right0" }){
				child(v.alterRope, n);
			}
			// alterRope sits at local (0.4, 0), which is world (3.4, 3), where the press below
			// lands; its three children are looked up by name.
			v.alterRope.transform.localPosition = new Vector2(0.4f, 0f);
		});
		ClassStaticRopeObject hook = mechanism<ClassStaticRopeObject>(new Vector2(0f, 3f), h => h.ventilRope = ventil);
		ClassRopeObject piggy = ropeObject(0f, 0f);
		ventil.ropeObject = hook;
		Frames(1);
		// With no rope on the hook, a tap neither selects the valve nor shows alterRope; creating
		// the rope shows it.
		tap(3f, 3f);
		Assert.False(ventil.isSelected || ventil.alterRope.activeSelf);
		ClassControlRopes.ControlRopes.createRopeWithTwoObject(hook, piggy);
		Assert.True(ventil.alterRope.activeSelf);
		Frames(1);
		press(3.4f, 3f);
		Frames(2);
		// Turning 10 degrees about the valve is expected to lengthen the hook's joint from 3 (hook
		// at y 3, object at 0) to 3.01 and to move alterRope in from 0.4 to 0.39; breaking the
		// rope hides alterRope again.
		press(3f + 0.4f * Mathf.Cos(10f * Mathf.Deg2Rad), 3f + 0.4f * Mathf.Sin(10f * Mathf.Deg2Rad));
		Assert.Equal(3.01f, hook.GetComponent<DistanceJoint2D>().distance, 3);
		Assert.Equal(0.39f, ventil.alterRope.transform.localPosition.x, 3);
		release();
		((ClassRope)ClassRope.ArrRopes[0]).setBreak();
		Assert.False(ventil.alterRope.activeSelf);
	}

	[Fact]
	public void tappedBubbleShowsItsBoomPushesWhatItsBlastTouchesAndGoes(){
		level();
		GameObject ray = asset("ray", typeof(Animator), typeof(ClassBoomRay), typeof(ClassPartGo));
		// The ray prefab's ClassPartGo points to the ClassBoomRay on the same object; the boom
		// prefab spawns rays from it.
		ray.GetComponent<ClassPartGo>().boomRay = ray.GetComponent<ClassBoomRay>();
		GameObject boom = asset("boom", typeof(SpriteRenderer), typeof(ClassBoom));
		boom.GetComponent<ClassBoom>().prefabPartGo = ray;
		ClassPuzyr bubble = solid<ClassPuzyr>(Vector2.zero, true, p => {
			p.blow = boom;
			p.impulsBoom = 2f;
			p.boomTrigger = p.gameObject.AddComponent<CircleCollider2D>();
			p.mouseReactTrigger = p.gameObject.AddComponent<CircleCollider2D>();
		});
		ClassSimpleObject box = solid<ClassSimpleObject>(new Vector2(1f, 0f), false);
		Frames(1);
		// Before the tap the blast pushes nothing. After it the boom shows 60 rays, and the same
		// contact gives the box at (1, 0) velocity (10, 0) with impulsBoom 2 on mass 1; three
		// frames later the bubble is gone.
		bubble.SendMessage("OnTriggerEnter2D", box.GetComponent<Collider2D>());
		Assert.Equal(Vector2.zero, box.body.velocity);
		tap(0f, 0f);
		ClassBoom shown = Object.FindObjectOfType<ClassBoom>();
		Assert.Equal(60, shown.transform.Cast<Transform>().Count());
		bubble.SendMessage("OnTriggerEnter2D", box.GetComponent<Collider2D>());
		Assert.Equal(new Vector2(10f, 0f), box.body.velocity);
		Frames(3);
		Assert.True(bubble == null);
	}

	[Fact]
	public void tapOnTheSecondPiggyShowsTheNoSignInsteadOfStartingARope(){
		level();
		ClassPiggy2 piggy = mechanism<ClassPiggy2>(Vector2.zero, p => {
			p.anim = p.gameObject.AddComponent<Animator>();
			// The sign prefab; a tap is expected to show it 1.5 above the piggy, play the no
			// animation and start no rope.
			p.zapret = asset("zapret", typeof(Animator), typeof(ClassZapret));
		});
		Frames(2);
		tap(0f, 0f);
		ClassZapret sign = Object.FindObjectOfType<ClassZapret>();
		Assert.Same(piggy.gameObject, sign.lookObj);
		Assert.Equal(1.5f, sign.transform.position.y, 3);
		Assert.Equal(ClassPiggyAnimation.no, piggy.nameAnimPlaing);
		Assert.False(piggy.isSelected);
		Assert.Empty(ClassRope.ArrRopes);
	}

	[Fact]
	public void pressOnARopeObjectAimsARopeThatJoinsTheObjectReleasedOnAndASwipeCutsIt(){
		// Level 17 is used because the swipe theory below expects swipes to cut from that level on
		// and not on level 16.
		level(17);
		ClassRopeObject hook = ropeObject(0f, 3f), piggy = ropeObject(0f, -1f), far = ropeObject(7f, 3f);
		Frames(1);
		// Pressing the hook lights the flash of the rope object at (0, -1) but not that of the one
		// 7 away; releasing on the piggy joins the hook to its body and adds it to the hook's
		// joined objects.
		press(0f, 3f);
		Assert.True(flash(piggy).activeSelf);
		Assert.False(flash(far).activeSelf);
		press(0f, -1f);
		release();
		DistanceJoint2D joint = hook.GetComponent<DistanceJoint2D>();
		Assert.Same(piggy.body, joint.connectedBody);
		Assert.Contains(piggy, hook.arrObjectsJoinsWithMe.Cast<ClassRopeObject>());
		Assert.False(flash(piggy).activeSelf);
		// The swipe from (-1, 1) to (1, 1) crosses the rope at x 0, and the trail's x scale equals
		// its length, 2. On release the joint and the rope go, and the trail goes within 20
		// frames.
		press(-1f, 1f);
		press(1f, 1f);
		ClassCutLine trail = Object.FindObjectOfType<ClassCutLine>();
		Assert.Equal(2f, trail.transform.localScale.x, 3);
		release();
		Frames(1);
		Assert.True(joint == null);
		Assert.Empty(ClassRope.ArrRopes);
		Frames(20);
		Assert.True(trail == null);
	}

	[Fact]
	public void ropeReleasedOnEmptySpaceIsCancelledAndTheTutorialHintHidesWhileItIsAimed(){
		level(2);
		ClassRopeObject hook = ropeObject(0f, 3f), piggy = ropeObject(0f, -1f);
		GameObject hint = new GameObject("hintAnim");
		Place<ClassTutForLevel2>("tut", t => t.objAnim = hint);
		Frames(1);
		// Dragging the aimed rope hides the level 2 hint. Releasing on empty space at (-3, 3)
		// brings the hint back, makes no rope or joint, and clears the hook's selection and the
		// piggy's flash.
		press(0f, 3f);
		press(-3f, 3f);
		Assert.False(hint.activeSelf);
		release();
		Frames(1);
		Assert.True(hint.activeSelf);
		Assert.Empty(ClassRope.ArrRopes);
		Assert.False(hook.isSelected || hook.prisoska.activeSelf);
		Assert.False(flash(piggy).activeSelf);
		Assert.Null(hook.GetComponent<DistanceJoint2D>());
	}

	[Fact]
	public void ropeReadyHangsTheFirstTwoRopeObjectsEnteringItTheKinematicOneSecond(){
		level();
		ClassRopeObject hook = ropeObject(0f, 3f);
		// Its body is made dynamic, unlike the kinematic one mechanism gives by default.
		ClassRopeObject piggy = mechanism<ClassRopeObject>(Vector2.zero, p => p.GetComponent<Rigidbody2D>().isKinematic = false);
		ClassRopeReady ready = Place<ClassRopeReady>("ropeReady");
		Frames(1);
		// The same hook entering twice makes no rope; the second object, the dynamic piggy, gets
		// the joint to the hook's body, and ClassRopeReady is gone a frame later.
		ready.SendMessage("OnTriggerEnter2D", hook.GetComponent<Collider2D>());
		ready.SendMessage("OnTriggerEnter2D", hook.GetComponent<Collider2D>());
		Assert.Null(hook.GetComponent<DistanceJoint2D>());
		ready.SendMessage("OnTriggerEnter2D", piggy.GetComponent<Collider2D>());
		Assert.Same(hook.body, piggy.GetComponent<DistanceJoint2D>().connectedBody);
		Frames(1);
		Assert.True(ready == null);
	}

	[Theory]
	[InlineData(17, 1f, true)]
	[InlineData(17, -0.1f, true)]
	[InlineData(17, -0.2f, false)]
	[InlineData(16, 1f, false)]
	public void swipeCutsARopeFromLevel17WhenItCrossesOrEndsWithin012OfIt(int n, float endX, bool cut){
		// The rope runs from (0, 3) to (0, -1), so it meets y 1 at x 0. A swipe from -1 ending at
		// 1 crosses it, one ending at -0.1 stops 0.1 short (within 0.12) and one ending at -0.2
		// stops 0.2 short. On level 16 even a crossing swipe is expected to leave the rope.
		level(n);
		ClassRopeObject hook = ropeObject(0f, 3f), piggy = ropeObject(0f, -1f);
		Frames(1);
		ClassControlRopes.ControlRopes.createRopeWithTwoObject(hook, piggy);
		Frames(1);
		press(-1f, 1f);
		press(endX, 1f);
		release();
		Frames(1);
		Assert.Equal(cut, ClassRope.ArrRopes.Count == 0);
	}

	[Fact]
	public void crateLeftInFireBlowsUpPushingItsNeighbourAndBreaksIntoItsPieces(){
		level();
		ClassDestroyObjects crate = solid<ClassDestroyObjects>(Vector2.zero, false, c => {
			// With timeInFire2 3, three stays in the fire blow the crate up and spawn a ClassBlow
			// whose parentObj is the crate.
			c.timeInFire2 = 3;
			c.blow = asset("blow", typeof(CircleCollider2D), typeof(ClassBlow));
			c.oskolki = asset("oskolki");
		});
		ClassSimpleObject box = solid<ClassSimpleObject>(new Vector2(1f, 0.5f), false);
		ClassFire fire = Place<ClassFire>("fire");
		Frames(1);
		for(int i = 0; i < 3; i++){
			fire.SendMessage("OnTriggerStay2D", crate.GetComponent<Collider2D>());
		}
		ClassBlow blow = Object.FindObjectOfType<ClassBlow>();
		Assert.Same(crate.gameObject, blow.parentObj);
		// Twelve frames of the blow touching the box give velocity (15, 7.5), which is 15 times
		// the box's offset (1, 0.5) from the crate.
		for(int i = 0; i < 12; i++){
			Frames(1);
			blow.SendMessage("OnTriggerStay2D", box.GetComponent<Collider2D>());
		}
		Assert.Equal(new Vector2(15f, 7.5f), box.body.velocity);
		// The events of the blow's animation.
		blow.SendMessage("onMiddle");
		blow.SendMessage("onEnd");
		// After the end event, the crate and the blow are expected gone and the pieces prefab
		// instantiated.
		Frames(1);
		Assert.True(crate == null && blow == null);
		Assert.NotNull(GameObject.Find("oskolki(Clone)"));
	}

	[Fact]
	public void hitsCrackASettledCrateAndAHardOneAfterTheCrackPauseBreaksIt(){
		level();
		Sprite cracked = new Sprite();
		ClassDestroyObjects crate = solid<ClassDestroyObjects>(Vector2.zero, false, c => {
			c.impactToCrack = 20f;
			c.impactToDestroy = 80f;
			c.picCrak = cracked;
			c.oskolki = asset("oskolki");
		});
		Collider2D rock = solid<ClassSimpleObject>(new Vector2(0f, 2f), false).GetComponent<Collider2D>();
		// After twenty settling frames, the hit at 3 is expected to leave the crate whole and the
		// next hit at 2 to crack it: the sprite turns to picCrak and impactToDestroy halves from
		// 80 to 40.
		Frames(20);
		crate.SendMessage("OnCollisionEnter2D", new Collision2D(rock, new Vector2(3f, 0f)));
		Assert.False(crate.isCrakStart);
		Frames(1);
		crate.SendMessage("OnCollisionEnter2D", new Collision2D(rock, new Vector2(2f, 0f)));
		Assert.Same(cracked, crate.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(40f, crate.impactToDestroy);
		// A staying contact at 2.5 breaks nothing in the next ten frames; a second later the same
		// contact breaks the crate within 0.2 s and leaves its pieces.
		crate.SendMessage("OnCollisionStay2D", new Collision2D(rock, new Vector2(2.5f, 0f)));
		Frames(10);
		Assert.False(crate.isDestroyStart);
		Engine.Run(1f);
		crate.SendMessage("OnCollisionStay2D", new Collision2D(rock, new Vector2(2.5f, 0f)));
		Engine.Run(0.2f);
		Assert.True(crate == null);
		Assert.NotNull(GameObject.Find("oskolki(Clone)"));
	}

	[Fact]
	public void crackAreasCrackWhatEntersThemAndChangeItsBreakThreshold(){
		level();
		ClassDestroyObjects a = solid<ClassDestroyObjects>(Vector2.zero, false, c => c.impactToDestroy = 80f);
		ClassDestroyObjects b = solid<ClassDestroyObjects>(new Vector2(2f, 0f), false, c => c.impactToDestroy = 80f);
		// ClassAreaCrackComponent cracks only its listed object (a, not b) and, with kToDestroy
		// 0.5, takes 80 to 40. ClassAreaCrack cracks whatever enters; with kToDestroy 2 it also
		// ends at 40, and it is gone a frame later.
		ClassAreaCrackComponent listed = Place<ClassAreaCrackComponent>("areaCrackComponent", c => {
			c.objectCrack1 = a.gameObject;
			c.kToDestroy = 0.5f;
		});
		ClassAreaCrack area = Place<ClassAreaCrack>("areaCrack", c => c.kToDestroy = 2f);
		Frames(1);
		listed.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
		Assert.False(b.isCrakStart);
		listed.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
		Assert.True(a.isCrakStart);
		Assert.Equal(40f, a.impactToDestroy);
		area.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
		Assert.True(b.isCrakStart);
		Assert.Equal(40f, b.impactToDestroy);
		Frames(1);
		Assert.True(area == null);
	}

	[Fact]
	public void massAreaScalesItsDensityOnceWhileATaggedObjectStaysAndThenRestoresIt(){
		level();
		ClassAreaMass mass = Place<ClassAreaMass>("areaMass", c => {
			c.gameObject.AddComponent<BoxCollider2D>().density = 2f;
			c.tagObjectTrigger = "egg";
			c.k_ToDetsity = 3f;
		});
		Collider2D egg = solid<ClassSimpleObject>(new Vector2(3f, 0f), true).GetComponent<Collider2D>();
		egg.tag = "egg";
		Collider2D box = solid<ClassSimpleObject>(new Vector2(-3f, 0f), true).GetComponent<Collider2D>();
		Frames(1);
		List<float> density = new List<float>();
		// Frame by frame: the untagged box leaves density 2, the egg staying makes it 2 x 3 = 6, a
		// second stay keeps 6 rather than 18, and a frame with no stay restores 2.
		foreach(Collider2D other in new[]{ box, egg, egg, null }){
			if(other != null){
				mass.SendMessage("OnTriggerStay2D", other);
			}
			Frames(1);
			density.Add(mass.GetComponent<Collider2D>().density);
		}
		Assert.Equal(new[]{ 2f, 6f, 6f, 2f }, density);
	}

	[Fact]
	public void tappedFanSendsStreaksThatEndAtTheirLimitAndFadeWhenItStops(){
		level();
		ClassFan fan = Place<ClassFan>("fan", f => {
			f.gameObject.AddComponent<BoxCollider2D>();
			f.prefabVetrinka = asset("vetrinka", typeof(SpriteRenderer), typeof(ClassVetrinka));
			f.pauseVetrinka = 5;
			f.xVetrinkaDestroy = -3f;
		});
		Frames(1);
		// The tap starts the fan. The first streak is expected within four frames, near local x
		// -0.5 two frames later, and gone within 0.5 s.
		tap(0f, 0f);
		Assert.True(fan.isStart);
		Frames(4);
		ClassVetrinka streak = Object.FindObjectOfType<ClassVetrinka>();
		Assert.Same(fan, streak.fan);
		Frames(2);
		Assert.InRange(streak.transform.localPosition.x, -0.6f, -0.4f);
		Assert.True(Engine.RunUntil(() => streak == null, 0.5f));
		// A second tap stops the fan; the last streak fades (alpha below 1 after three frames) and
		// every streak is gone within a second.
		tap(0f, 0f);
		Assert.False(fan.isStart);
		ClassVetrinka last = Object.FindObjectsOfType<ClassVetrinka>().Last();
		Frames(3);
		Assert.True(last.GetComponent<SpriteRenderer>().material.color.a < 1f);
		Engine.Run(1f);
		Assert.Empty(Object.FindObjectsOfType<ClassVetrinka>());
	}

	[Fact]
	public void destroyTriggerRemovesWhatEntersIt(){
		level();
		DestroyOnTrigger trigger = Place<DestroyOnTrigger>("destroyTrigger");
		ClassSimpleObject box = solid<ClassSimpleObject>(Vector2.zero, false);
		Frames(1);
		// A box that enters is expected to be gone one frame later.
		trigger.SendMessage("OnTriggerEnter2D", box.GetComponent<Collider2D>());
		Frames(1);
		Assert.True(box == null);
	}

	[Fact]
	public void fingerShowsTheHintOnTheSecondEggAndEachHintShowsTheNextOnItsTrigger(){
		level(3);
		ClassTutForLevel2 last = Place<ClassTutForLevel2>("tut3");
		last.gameObject.SetActive(false);
		ClassTutForLevel2 hint = Place<ClassTutForLevel2>("tut2", t => t.tutNext = last);
		hint.gameObject.SetActive(false);
		ClassLevel3StartFinger finger = Place<ClassLevel3StartFinger>("finger", f => f.tutNext = hint);
		Collider2D egg = solid<ClassSimpleObject>(new Vector2(3f, 0f), true).GetComponent<Collider2D>();
		egg.tag = "egg";
		Collider2D box = solid<ClassSimpleObject>(new Vector2(-3f, 0f), true).GetComponent<Collider2D>();
		Frames(1);
		// The finger shows tut2 only on the egg's second entry (the box in between does not count)
		// and then goes; tut2 on any entry shows tut3 and goes.
		finger.SendMessage("OnTriggerEnter2D", egg);
		finger.SendMessage("OnTriggerEnter2D", box);
		Assert.False(hint.gameObject.activeSelf);
		finger.SendMessage("OnTriggerEnter2D", egg);
		Assert.True(hint.gameObject.activeSelf);
		Frames(1);
		Assert.True(finger == null);
		hint.SendMessage("OnTriggerEnter2D", box);
		Assert.True(last.gameObject.activeSelf);
		Frames(1);
		Assert.True(hint == null);
	}

	[Fact]
	public void segmentsCrossWhenTheyMeetOrTouchButNotWhenApartOrParallel(){
		// (0,0)-(2,2) and (0,2)-(2,0) cross at (1,1); the second pair only touch at (2,0), which
		// counts; the third pair lie apart and the fourth are parallel.
		Assert.True(ClassMath.GetIsIntersection(0f, 0f, 2f, 2f, 0f, 2f, 2f, 0f));
		Assert.True(ClassMath.GetIsIntersection(0f, 0f, 2f, 0f, 2f, 0f, 3f, 1f));
		Assert.False(ClassMath.GetIsIntersection(0f, 0f, 1f, 1f, 3f, 0f, 2f, 1f));
		Assert.False(ClassMath.GetIsIntersection(0f, 0f, 2f, 0f, 0f, 1f, 2f, 1f));
	}

	[Fact]
	public void pointToSegmentDistanceIsToTheNearestEndOrTheFootOfThePerpendicular(){
		Vector2 p0 = Vector2.zero, p1 = new Vector2(2f, 0f);
		// From (-1, 0), the nearest end (0, 0) is 1 away; from (5, 4), the end (2, 0) is sqrt(9 +
		// 16) = 5 away; from (1, 3), the foot of the perpendicular (1, 0) is 3 away.
		Assert.Equal(1f, ClassMath.GetDistance_Point_to_Segment(new Vector2(-1f, 0f), p0, p1), 4);
		Assert.Equal(5f, ClassMath.GetDistance_Point_to_Segment(new Vector2(5f, 4f), p0, p1), 4);
		Assert.Equal(3f, ClassMath.GetDistance_Point_to_Segment(new Vector2(1f, 3f), p0, p1), 4);
	}

	[Fact]
	public void rotationToAPointPointOnASegmentAndCameraSize(){
		// From (1, 1) toward the origin the direction is (-1, -1), 225 degrees. 2.5 along
		// (1,1)-(4,5), which has length 5, is halfway at (2.5, 3), and a segment of zero length
		// gives its start.
		Assert.Equal(225f, ClassMath.GetRotationToPoint(new Vector2(1f, 1f), Vector2.zero).eulerAngles.z, 3);
		Assert.Equal(new Vector2(2.5f, 3f), ClassMath.getPointOnSegment(new Vector2(1f, 1f), new Vector2(4f, 5f), 2.5f));
		Assert.Equal(new Vector2(1f, 1f), ClassMath.getPointOnSegment(new Vector2(1f, 1f), new Vector2(1f, 1f), 2f));
		Assert.Equal(9f, ClassMath.GetSizeForCamera(), 4);
	}
}
