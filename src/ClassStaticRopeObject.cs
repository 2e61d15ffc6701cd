/*
 * A rope anchor that, after the base handling, tells its optional linked ClassRotateRope when a
 * rope attached to it is created or about to break.
 */
using UnityEngine;

public class ClassStaticRopeObject : ClassRopeObject {

	public ClassRotateRope ventilRope;

	public override void prepareBeforeBreakRope(ClassRopeObject jointObjWithMe, ClassRope rope) {
		base.prepareBeforeBreakRope(jointObjWithMe, rope);
		if (ventilRope != null) {
			ventilRope.setBreakRope();
		}
	}
	public override void jointCreatedWithObj(ClassRopeObject jointObjWithMe, ClassRope rope) {
		base.jointCreatedWithObj(jointObjWithMe, rope);
		if (ventilRope != null) {
			ventilRope.setCreateRope();
		}
	}
}
