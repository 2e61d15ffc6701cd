using UnityEngine;

/// <summary>
/// A platform that drives its slider up to the joint's max limit when selected, then back down to
/// the start.
/// </summary>
public class ClassJumpPlatform : ClassMouseSelectedObjects {
    public GameObject jumpPlatform;
    private ClassAnimJumpPlatform animJumpPlatform;
    public SliderJoint2D sliderJoints;
    private JointMotor2D motor;
    public float speedMove;
    private bool isStartJump = false;
    private bool isStartDown = false;
    private Vector2 startPosPlatform;
    public AudioClip jump;
    /// <summary>
    /// slowDown grows while the platform descends, easing the downward speed so it does not bob at
    /// the bottom; it stops growing before the speed would turn upward.
    /// </summary>
    private float slowDown;//спиливаем бултыхание вниз

    override public void Start()
    {
        base.Start ();
        motor = sliderJoints.motor;
        motor.motorSpeed = 0;
        sliderJoints.motor = motor;
        // Start position of the connected body, used for every distance check.
        startPosPlatform = sliderJoints.connectedBody.position;
    }

    override public void setSelect()
    {
        // A new jump is ignored until both the rise and the descent have finished.
        if (!isStartJump && !isStartDown)
        {
            base.setSelect();

            isStartJump = true;
            isStartDown = false;

            slowDown = 0;
            motor.motorSpeed = speedMove;
            sliderJoints.motor = motor;


            ClassSound.Play(jump, 1.3f, false, true);
        }
    }

    override public void Update()
    {
        base.Update();

        if (isStartJump)//подпрыгиваем)
        {
            float distance = Vector2.Distance(startPosPlatform, sliderJoints.connectedBody.position);
            // Once the rise reaches the joint's upper limit, the motor reverses.
            if (distance >= sliderJoints.limits.max)
            {
                motor.motorSpeed = -speedMove;
                sliderJoints.motor = motor;
                isStartJump = false;
                isStartDown = true;
            }
        }

        if (isStartDown)
        {
            // The speed is speedMove minus slowDown, and slowDown rises by 0.6 each frame while that
            // leaves the speed below zero. With speedMove 5, from the ninth frame on it stays at
            // -(5-4.8).
            motor.motorSpeed = -(speedMove - slowDown);
            sliderJoints.motor = motor;
            if (speedMove - slowDown > 0.6f)
            {
                slowDown += 0.6f;
            }

            float distance = Vector2.Distance(startPosPlatform, sliderJoints.connectedBody.position);
            // The descent counts as done within 0.05 of the start position.
            if (distance <= 0.05f)
            {
                isStartDown = false;
            }
        }
    }

    public override void OnMouseUp()
    {
        base.setUnselect();
    }
}
