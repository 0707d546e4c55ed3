/*
 * Pauses by hiding the HUD panel, showing the pause panel and setting the time scale to 0;
 * resuming swaps both panels back and sets the time scale to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class pauseMenu : MonoBehaviour
	{
		public GameObject GameHudPanel;
		public GameObject PausePanel;
		public virtual void Start()
		{
		}
		public virtual void Update()
		{
		}
		public virtual void showPauseMenu()
		{
			Debug.Log("showPauseMenu is called");
			this.GameHudPanel.active = false;
			this.PausePanel.active = true;
			Time.timeScale = 0f;
		}
		public virtual void resumeGame()
		{
			Debug.Log("resumeGame is called");
			this.PausePanel.active = false;
			this.GameHudPanel.active = true;
			Time.timeScale = 1f;
		}
	}
