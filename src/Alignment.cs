/*
 * Lists seven placements: None, the four corners, and the top and bottom middles.
 */
using UnityEngine;

public enum Alignment
{
                None = 0,
                LeftTop = 1,
                RightTop = 2,
                LeftBot = 3,
                RightBot = 4,
                MiddleTop = 5,
                MiddleBot = 6
};
