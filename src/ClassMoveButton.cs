/*
 * Drives a slider joint from clicks. Start saves the motor speed set on the joint and stops the
 * motor. Each selection runs the motor at that speed times cours, flips cours and plays the sound
 * found by name.
 */
using UnityEngine;

public class ClassMoveButton : ClassMouseSelectedObjects
{
    public SliderJoint2D sliderJoints;
    private JointMotor2D motor;
    private float speedMove;
    public int cours = 1;//направление движения кнопки
    private ClassSound soundOn;

    public override void Start()
    {
        base.Start();

        soundOn = ClassSound.GetSoundByName("Sounds/Level/Objects/zadvizhka");
        motor = sliderJoints.motor;
        speedMove = motor.motorSpeed;
        motor.motorSpeed = 0;
        sliderJoints.motor = motor;
    }

    public override void setSelect()
    {
        base.setSelect();
        motor.motorSpeed = speedMove * cours;
        sliderJoints.motor = motor;

        // Flipping after use makes presses alternate: with cours 1, the first press moves at
        // +speed and the second at -speed.
        cours = -cours;

        soundOn.play(1f, false);
    }

    public override void OnMouseUp()
    {
        base.OnMouseUp();
        setUnselect();
    }
}
