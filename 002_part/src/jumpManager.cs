/*
 * Declares a parameterless jump delegate and an enum of four wheel positions.
 */
using UnityEngine;
 
public delegate void JumpDelegate();
 
 
 
public enum WheelPos
{
    SELECT_WHEEL_POSITION,
 
    FRONT_LEFT,
    FRONT_RIGHT,
    REAR_LEFT,
    REAR_RIGHT,
}
