/*
 * Concrete, non-abstract button component; all behaviour comes unchanged from the abstract _Button
 * base.
 */
using UnityEngine;
using IxlaVel.Gaming.Engine;
public class Button : _Button 
{
}
