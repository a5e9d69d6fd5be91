/*
 * Keeps the game singleton in mee, set on Awake, and opens a feedback mail draft.
 */
using System;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static bool ismoreGamesShowing = false;

    void Awake()
    {
        mee = this;
    }

    public void FeedBack(string str)
    {
        Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString(str + " feedback"));
    }
}
