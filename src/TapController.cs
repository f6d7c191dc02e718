/*
 * Only declares the two directions a tap can have: left or right.
 */
using UnityEngine;

public class TapController : MonoBehaviour
{
    public enum TapDirection
    {
        LEFT,
        RIGHT
    }
}
