/*
 * Names nine positions on a three-by-three grid, plus a custom option.
 */
using System;

[Serializable]
public enum radarLocationValues
{
    topLeft,
    topCenter,
    topRight,
    middleLeft,
    middleCenter,
    middleRight,
    bottomLeft,
    bottomCenter,
    bottomRight,
    custom
}
