/*
 * Concrete joystick component; adds nothing to the empty abstract _Joystick base.
 */
using UnityEngine;
using IxlaVel.Gaming.Engine;

public class Joystick : _Joystick
{
}
