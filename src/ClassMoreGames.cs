/*
 * A button handler that stores fromWhereForSlider in the static FROM_WHERE, sends a
 * CLICK_MOREGAMES event with fromWhere, and instantiates the sliderPromo prefab from Resources.
 */
using UnityEngine;

public class ClassMoreGames : ClassBaseButton
{
    public static string FROM_WHERE = string.Empty;

    public string fromWhereForSlider = string.Empty;

    public void clickPromo()
    {
        FROM_WHERE = fromWhereForSlider;
        ClassLinks.SendStatistic(ClassLinks.CLICK_MOREGAMES, fromWhere);
        GameObject obj = (GameObject)Instantiate(Resources.Load("sliderPromo"));
    }
}
