/*
 * Serializable screen or additive blend choice for shafts, stored as 0 and 1.
 */
using System;
using UnityEngine;

[Serializable]
public enum ShaftsScreenBlendMode {
	Screen = 0,
	Add = 1,
}
