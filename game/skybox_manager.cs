/*
 * At start, switches the player camera to a solid-colour clear when global g_UseSkybox is false;
 * otherwise the camera keeps its setting.
 */
using System;
using UnityEngine;

[System.Serializable]
public class skybox_manager : MonoBehaviour
{
	public bool UseSkybox = true;
	public Camera PlayerCamera;
	public UniStormWeatherSystem_JS UniStorm;

	public virtual void Start()
	{
		this.SetSky();
	}

	public virtual void SetSky()
	{
		if (!global.g_UseSkybox)
		{
			this.PlayerCamera.clearFlags = CameraClearFlags.SolidColor;
		}
	}

	public virtual void Main()
	{
	}
}
