/*
 * Lists the left and right hands and feet as values 0 to 3.
 */
using UnityEngine;

public enum eAttackLimb
{
                Hand_L = 0,
                Hand_R = 1,
                Foot_L = 2,
                Foot_R = 3
};
