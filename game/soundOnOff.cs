/*
 * Draws a top-right audio toggle on each GUI pass. The button shows the texture of the state a
 * click switches to, and a click flips @global.g_AudioOnOff and pauses or resumes all audio.
 */
using System;
using UnityEngine;

[Serializable]
public class soundOnOff : MonoBehaviour
	{
		public Texture2D SoundOn;
		public Texture2D SoundOff;
		public int Padding = 5;
		public virtual void Start()
		{
		}
		public virtual void OnGUI()
		{
			if (@global.g_AudioOnOff)
			{
				if (GUI.Button(new Rect(Screen.width - this.SoundOn.width - this.Padding, this.Padding, this.SoundOff.width, this.SoundOff.height), this.SoundOff))
				{
					@global.g_AudioOnOff = false;
					AudioListener.pause = true;
				}
			}
			else if (GUI.Button(new Rect(Screen.width - this.SoundOn.width - this.Padding, this.Padding, this.SoundOn.width, this.SoundOn.height), this.SoundOn))
			{
				@global.g_AudioOnOff = true;
				AudioListener.pause = false;
			}
		}
	}
