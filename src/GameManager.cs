/*
 * Runs a main menu driven by gaze and publishes itself as the static Instance. Other code calls
 * GazingAtPlayButton, GazingAtDownloadButton or CurrentlyNotGazing as the gaze moves. Update adds
 * time to the button being gazed at and writes the fraction done to that button's progress
 * material. After timeToPerformActionAfterGazing seconds, Play fades to black and loads the game
 * scene, while Download opens an external web page. Escape quits at any time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	private void Awake()
	{
		// Each Awake overwrites Instance, so the last GameManager to wake is the one that Instance
		// refers to.
		GameManager.Instance = this;
	}

	private void Start()
	{
		this.currentGazingStatus = Gazing.None;
		this.currentScene = CurrentScene.MainMenu;
		// Start overwrites any value set for this public field in the Inspector.
		this.timeToPerformActionAfterGazing = 3f;
		this.ReturnToMainMenu();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (this.currentScene == CurrentScene.MainMenu)
		{
			if (this.currentGazingStatus != Gazing.None)
			{
				if (this.currentGazingStatus == Gazing.PlayButton)
				{
					this.timer_activation_play += Time.deltaTime;
					// _CutOff gets the fraction done: 1.5 s of a 3 s wait gives 0.5.
					this.ProgressPlay.material.SetFloat("_CutOff", this.timer_activation_play / this.timeToPerformActionAfterGazing);
					if (this.timer_activation_play >= this.timeToPerformActionAfterGazing)
					{
						// The timers are reset before the coroutine starts. Otherwise the next
						// frame would pass the threshold again and start another load.
						this.CurrentlyNotGazing();
						base.StartCoroutine(this.GoToGame());
					}
				}
				else
				{
					if (this.currentGazingStatus == Gazing.DownloadButton)
					{
						Debug.Log("Currently Gazing at download button");
						this.timer_activation_download += Time.deltaTime;
						this.ProgressDownLoad.material.SetFloat("_CutOff", this.timer_activation_download / this.timeToPerformActionAfterGazing);
						if (this.timer_activation_download >= this.timeToPerformActionAfterGazing)
						{
                                      Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.karts&hl=en");
							// The reset makes the page open only once for each completed gaze.
							this.CurrentlyNotGazing();
						}
					}
				}
			}
		}
	}

	public void CurrentlyNotGazing()
	{
		this.currentGazingStatus = Gazing.None;
		this.timer_activation_play = 0f;
		this.timer_activation_download = 0f;
		this.ProgressPlay.material.SetFloat("_CutOff", 0f);
		this.ProgressDownLoad.material.SetFloat("_CutOff", 0f);
	}

	public void GazingAtPlayButton()
	{
		this.currentGazingStatus = Gazing.PlayButton;
		// Switching buttons clears the other button's timer, so its progress is not carried over.
		this.timer_activation_download = 0f;
	}

	public void GazingAtDownloadButton()
	{
		this.currentGazingStatus = Gazing.DownloadButton;
		this.timer_activation_play = 0f;
	}

	private IEnumerator GoToGame()
	{
		iTween.ColorTo(GameObject.Find("BlackScreen"), iTween.Hash("a", 1, "time", 1f));
		// The wait matches the one-second fade, so the scene loads on a black screen.
		yield return new WaitForSeconds(1f);
		this.currentScene = CurrentScene.Game;
		SceneManager.LoadScene("02_Florida CardBoard");
	}

	public void ReturnToMainMenu()
	{
		this.currentScene = CurrentScene.MainMenu;
		// Restores normal speed, in case the scene was left paused or with time scaled.
		Time.timeScale = 1f;
	}

	public static GameManager Instance;
	private float timer_activation_download;
	private float timer_activation_play;
	public Renderer ProgressDownLoad;
	public Renderer ProgressPlay;
	public float timeToPerformActionAfterGazing;
	private Gazing currentGazingStatus;
	private CurrentScene currentScene;
	public GameObject BlackScreen;
}
