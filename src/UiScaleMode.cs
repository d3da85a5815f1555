/*
 * Scaling modes for UI, with fixed numeric values 0 to 3.
 */
using System;
using UnityEngine;

[Serializable]
public enum UiScaleMode
{
    MatchWidth = 0,
    MatchHeight = 1,
    MatchHeightThenWidth_incomplete = 2,
    Stretch = 3,
}
