using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

/// <summary>
/// Screen is 0, so it is the default for new fields.
/// </summary>
[Serializable]
public enum ShaftsScreenBlendMode {
	Screen = 0,
	Add = 1,
}
