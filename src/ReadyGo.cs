/*
 * Starts the race one second after the scene loads: a coroutine begun in Awake sets the shared
 * ready flag, then messages each racer so that its stopwatches start.
 */
using UnityEngine;
using System.Collections;

public class ReadyGo : MonoBehaviour {

	public Renderer Three;
	public Renderer Two;
	public Renderer One;
	
	public Texture Black;
	public Texture Red;
	public Texture Green;

	
	GameObject cam1;
	GameObject cam2;
	GameObject cam3;

	GameObject MapObj;
	GameObject camGameGUI;

	Camera camMain;
	Camera camUI;
	Camera camMap;

	GameObject cam2Plane;
	GameObject cam3Plane;
	
	bool skipCameraAnimation;
	
	void Awake () 
	{
		StartCoroutine(StartCountDown());
	}

	void StartCameraAnimation()
	{
		StartCoroutine("InitiateCameraAnimation");
	}
	
	IEnumerator StartCountDown()
	{
      
		yield return new WaitForSeconds(1f);
		// The flag must be set before the messages go out, because a racer starts its stopwatches
		// only while the flag is true.
		PlayerCalculations.IsReadyGo = true; 
		foreach (RacerCalculations racer in FindObjectsOfType<RacerCalculations>())
			racer.SendMessage("ActivateReadyGo");

        
    }
}
