using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

/// <summary>
/// Low is 0, so it is the default for new fields.
/// </summary>
[Serializable]
public enum SunShaftsResolution {
	Low = 0,
	Normal = 1,
	High = 2,
}
