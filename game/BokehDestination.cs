/*
 * Values 1 and 2 combine bitwise into 3, covering both background and foreground.
 */
using System;
using UnityEngine;

[Serializable]
public enum BokehDestination {
	Background = 1,
	Foreground = 2,
	BackgroundAndForeground = 3,
}
