/*
 * Each frame enables the sun lens flare only while the weather component's weatherForecaster lies
 * between 4 and 8 inclusive.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SunFalreControl : MonoBehaviour
{
	public UniStormWeatherSystem_JS unistorm;
	public LensFlare sunFlare;

	public virtual void Update()
	{
		bool flareVisible = (unistorm.weatherForecaster >= 4);
		if (flareVisible)
		{
			flareVisible = (unistorm.weatherForecaster <= 8);
		}
		sunFlare.enabled = flareVisible;
	}

	public virtual void Main()
	{
	}
}
