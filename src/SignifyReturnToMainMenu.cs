/*
 * When started, marks the menu as current in GameManager.Instance. Instance must already exist.
 */
using UnityEngine;

public class SignifyReturnToMainMenu : MonoBehaviour
{
	private void Start()
	{
		GameManager.Instance.ReturnToMainMenu();
	}
}
