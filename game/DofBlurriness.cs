/*
 * Serializable blur levels with values 1, 2 and 4, where zero has no name.
 */
using System;
using UnityEngine;

[Serializable]
public enum DofBlurriness {
	Low = 1,
	High = 2,
	VeryHigh = 4,
}
