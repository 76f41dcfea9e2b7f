using UnityEngine;
using IxlaVel.Gaming.Engine;

/// <summary>
/// This script handles all Inputs related to Input Manager
/// </summary>
public class IxlaVelInput:_IxlaVelInput { }
