/*
 * Tracks how long a ray cast along this object's forward axis stays on one of two named tabs. More
 * than three seconds on the download tab opens a URL once; more than three seconds on the play tab
 * starts a coroutine that fades in the black screen and loads the game scene. Both timers drive
 * progress-bar materials each frame.
 */
using UnityEngine;
using System.Collections;

public class DownLoadApplication : MonoBehaviour
{
	private RaycastHit hit;
	private float timerD = 0;
	private float timerP = 0;
	
	private bool OpenApplication = false;
	
	public Renderer ProgressDownLoad,ProgressPlay;
	
	private bool IsOpeningScene = false;
	
	void Update(){
		if( Physics.Raycast(transform.position,transform.forward,out hit)){
			if( hit.transform.name == "uiTexTabDownLoad" ){
				timerP = 0;
				if( !OpenApplication ){
					timerD += Time.deltaTime;
					if( timerD > 3 ){
						timerD = 0;
						OpenApplication = true;
						Application.OpenURL("https://apps.example/app/download");
					}	
				}
			}else if( hit.transform.name == "uiTexTabPlay" ){
				timerD = 0;
				timerP += Time.deltaTime;
				if( timerP > 3 ){
					timerP = 0;
					if( !IsOpeningScene ){
						IsOpeningScene = true;
						StartCoroutine(GoToGame());
					}
				}	
			}else{
				// Hitting another object resets both timers and lets the download tab open the URL
				// again.
				timerD = 0;
				timerP = 0;
				OpenApplication = false;
			}
		}else{
			timerD = 0;
			timerP = 0;
			OpenApplication = false;
		}
		
		//UPdating Progress bar
		if( OpenApplication == false ){
			ProgressDownLoad.material.SetFloat("_CutOff",timerD/3);
		}
		if( IsOpeningScene == false ){
			ProgressPlay.material.SetFloat("_CutOff",timerP/3);	
		}
	}
	
	IEnumerator GoToGame(){
		GameManager.Instance.BlackScreen.SetActive(true);
		iTween.ColorTo(GameManager.Instance.BlackScreen,iTween.Hash("a",1,"time",1f));
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("02_Florida CardBoard");
	}
}
