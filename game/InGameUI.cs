/*
 * Handles the in-level HUD and the pause flow: the pause panel swaps with the HUD and freezes
 * time. Each help or confirm dialog swaps with the pause panel, and restart or exit restore normal
 * time before leaving the level.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameUI : MonoBehaviour
	{
		public GameObject GameHudPanel;
		public GameObject PausePanel;
		public GameObject HowToPlayWindow;
		public GameObject ConfirmExitDlg;
		public GameObject ConfirmRestartDlg;
		private GameObject eventReceiver;
		public virtual void Start()
		{
			this.GameHudPanel.SetActive(true);
			this.PausePanel.SetActive(false);
			this.eventReceiver = GameObject.Find("LevelEventReceiver");
		}
		public virtual void showPauseMenu()
		{
			// Ignores the request while time is already stopped, as after pausing or once a result
			// panel has frozen the game.
			if (Time.timeScale <= 0)
			{
				return;
			}
			this.GameHudPanel.SetActive(false);
			this.PausePanel.SetActive(true);
			Time.timeScale = 0f;
		}
		public virtual void resumeGame()
		{
			this.PausePanel.SetActive(false);
			this.GameHudPanel.SetActive(true);
			Time.timeScale = 1f;
		}
		public virtual void restartGame()
		{
			// Resets the mission globals, then sends "loadLevel" plus Mission + 1 to
			// LevelEventReceiver. For example, mission 1 calls loadLevel2, matching the names of
			// logoScreen's methods.
			@global.MissionCompleted = 0;
			@global.FighterIsGrounded = (@global.Mission == 0);
			@global.MissionCompletedCountingDown = 0;
			Time.timeScale = 1f;
			string methodName = "loadLevel" + (@global.Mission + 1);
			this.eventReceiver.SendMessage(methodName);
		}
		public virtual void showHowToPlay()
		{
			this.HowToPlayWindow.SetActive(true);
			this.PausePanel.SetActive(false);
		}
		public virtual void closeHowToPlay()
		{
			this.HowToPlayWindow.SetActive(false);
			this.PausePanel.SetActive(true);
		}
		public virtual void confirmExitGame()
		{
			this.ConfirmExitDlg.SetActive(true);
			this.PausePanel.SetActive(false);
		}
		public virtual void closeConfirmExitGame()
		{
			this.ConfirmExitDlg.SetActive(false);
			this.PausePanel.SetActive(true);
		}
		public virtual void confirmRestartGame()
		{
			this.ConfirmRestartDlg.SetActive(true);
			this.PausePanel.SetActive(false);
		}
		public virtual void closeConfirmRestartGame()
		{
			this.ConfirmRestartDlg.SetActive(false);
			this.PausePanel.SetActive(true);
		}
		public virtual void endGame()
		{
			Time.timeScale = 1f;
			// Records MainMenu as the level to load, then opens the loading scene.
			@global.LoadingLevel = "MainMenu";
			@global.MissionCompletedCountingDown = 0;
			Application.LoadLevel("loading");
		}
	}
