/*
 * Serializable choice of thin or thick edge detection, stored as 0 and 1.
 */
using System;
using UnityEngine;

[Serializable]
public enum EdgeDetectMode {
	Thin = 0,
	Thick = 1,
}
