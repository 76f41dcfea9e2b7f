using UnityEngine;
using IxlaVel.Gaming.Engine;

/// <summary>
/// This script handles all Inputs related to Input Manager MBox
/// </summary>
public class IxlaVelInputMBox:_IxlaVelInputMBox { }
