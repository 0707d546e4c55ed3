/*
 * Initializes the shared globals at startup and offers scene-change actions. Every load resets the
 * time scale and audio, stores the target in @global.LoadingLevel and opens the Loading scene.
 */
using System;
using UnityEngine;

[Serializable]
public class logoScreen : MonoBehaviour
	{
		public virtual void Start()
		{
			@global.Initialize();
		}
		public virtual void Update()
		{
		}
		public virtual void loadMainMenu()
		{
			Time.timeScale = 1f;
			// Undoes any audio pause, such as the one from soundOnOff, and restores full volume
			// before loading.
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			@global.LoadingLevel = "MainMenu";
			Application.LoadLevel("Loading");
		}
		public virtual void loadLevel1()
		{
			Time.timeScale = 1f;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			@global.LoadingLevel = "level1";
			Application.LoadLevel("Loading");
		}
		public virtual void loadLevel2()
		{
			Time.timeScale = 1f;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			@global.LoadingLevel = "level2";
			Application.LoadLevel("Loading");
		}
		public virtual void loadLevel3()
		{
			Time.timeScale = 1f;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			@global.LoadingLevel = "level3";
			Application.LoadLevel("Loading");
		}
		public virtual void exitGame()
		{
			Time.timeScale = 1f;
			Application.Quit();
		}
		public virtual void restartGame()
		{
			Time.timeScale = 1f;
			int mission = @global.Mission;
			// Missions 0, 1 and 2 reload level1 to level3; any other value returns to the main
			// menu.
			if (mission == 0)
			{
				this.loadLevel1();
			}
			else if (mission == 1)
			{
				this.loadLevel2();
			}
			else if (mission == 2)
			{
				this.loadLevel3();
			}
			else
			{
				this.loadMainMenu();
			}
		}
	}
