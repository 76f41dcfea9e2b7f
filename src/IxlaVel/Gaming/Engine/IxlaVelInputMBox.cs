using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
	public abstract class _IxlaVelInputMBox : MonoBehaviour
	{
	}
}
