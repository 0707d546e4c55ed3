/*
 * Serializable resolution levels for sun shafts, rising from Low at 0 to High at 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum SunShaftsResolution {
	Low = 0,
	Normal = 1,
	High = 2,
}
