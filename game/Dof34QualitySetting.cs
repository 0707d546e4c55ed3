/*
 * Serializable depth-of-field scope starting at 1, so the default 0 has no member name.
 */
using System;
using UnityEngine;

[Serializable]
public enum Dof34QualitySetting {
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}
