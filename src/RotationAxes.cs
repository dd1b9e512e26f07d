/*
 * Three int-valued options, 0 to 2, over the mouse X and Y axes.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public enum RotationAxes : int {
    MouseXAndY = 0,
    MouseX = 1,
    MouseY = 2,
}
