using UnityEngine;

/// <summary>
/// A concrete subclass, so the abstract _Fountain can be attached as a component.
/// </summary>
public class Fountain : _Fountain
{
}
