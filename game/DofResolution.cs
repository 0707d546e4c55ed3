using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

/// <summary>
/// Values start at 2, so the zero default names no member.
/// </summary>
[Serializable]
public enum DofResolution {
	High = 2,
	Medium = 3,
	Low = 4,
}
