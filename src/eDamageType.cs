/*
 * Eight damage kinds. Values 0–3 are light and 4–7 heavy, each in the same four directions, so
 * Heavy_HighToLow is 4+3=7.
 */
using UnityEngine;

public enum eDamageType
{
                Light_LowToHigh = 0,
                Light_LeftToRight = 1,
                Light_RightToLeft = 2,
                Light_HighToLow = 3,
                Heavy_LowToHigh = 4,
                Heavy_LeftToRight = 5,
                Heavy_RightToLeft = 6,
                Heavy_HighToLow = 7
};
