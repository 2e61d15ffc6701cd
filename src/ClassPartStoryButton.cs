/*
 * A story button that bounces in and then keeps moving. Start clears the static IsButtonStartMove
 * and startTween sets it. Each time the button reaches home, stopedInHome starts a vertical punch
 * after a 4 s delay that calls stopedInHome again, so the punch repeats. createFinish starts the
 * tween instead of skipping it, and pauseStart becomes 1 once the story was seen.
 */
using UnityEngine;

public class ClassPartStoryButton : ClassBasePartStory {
    public static bool IsButtonStartMove = false;//надо всем движением кнопки если включитиль дополнительное движение = true
    private float selfHeight;

    public override void Start() {
        base.Start();
        IsButtonStartMove = false;
        easeType = iTween.EaseType.easeOutBounce;
        // PlayerPrefs.GetInt returns 0 for a missing key, so until the story is recorded
        // pauseStart keeps its inherited value.
        if (PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas) == 1) {
            pauseStart = 1f;
        }
    }

    public override void startTween()
    {
        base.startTween();
        IsButtonStartMove = true;
    }

    public override void createFinish()
    {
        startTween();
    }

    public override Vector3 getPointOutOfScreen()
    {
        selfHeight = GetComponent<RectTransform>().rect.size.y / 100;
        float y = worldScreenSize.y + selfHeight * 1.2f;

        return new Vector3(transform.position.x, y, transform.position.z);
    }

    public override void stopedInHome()
    {
        base.stopedInHome();
        iTween.PunchPosition(gameObject, iTween.Hash("y", 1, "time",1.5f, "oncomplete", "stopedInHome", "delay", 4));
    }
}
