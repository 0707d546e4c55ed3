/*
 * Serializable resolution levels whose numbers rise from High at 2 to Low at 4.
 */
using System;
using UnityEngine;

[Serializable]
public enum DofResolution {
	High = 2,
	Medium = 3,
	Low = 4,
}
