/*
 * Holds the objects and flags shared across scenes, and resets the game-mode settings the first
 * time OnStart is called in the process.
 */
using UnityEngine;

public class Global
{
    public static UISlider POWER_SLIDER;
    public static bool CAN_SWIPE;
    public static Transform TARGET;
    public static Animation PARTICLE;
    public static bool flag = true;

    public static void OnStart()
    {
        // Because of flag, later calls leave any chosen mode unchanged. Other scripts treat each
        // mode as active only when it reads "Selected".
        if (flag)
        {
            PlayerPrefs.SetString("LivesRemain", "NotSelected");
            PlayerPrefs.SetString("UnderMin", "NotSelected");
            PlayerPrefs.SetString("UmissUloose", "NotSelected");
            PlayerPrefs.SetString("Tutorial", "NotSelected");
            flag = false;
        }
    }
}
