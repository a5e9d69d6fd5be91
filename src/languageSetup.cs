/*
 * Serves English strings for the keys yes, no and more through langObj, which is set on Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class languageSetup : MonoBehaviour
{
    public static languageSetup langObj;

    static readonly Dictionary<string, string> english = new Dictionary<string, string>
    {
        { "yes", "Yes" },
        { "no", "No" },
        { "more", "More Games" },
    };

    void Awake()
    {
        langObj = this;
    }

    public string getNsetText(string key)
    {
        // An unknown key throws KeyNotFoundException.
        return english[key];
    }
}
