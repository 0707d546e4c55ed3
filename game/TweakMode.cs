/*
 * Serializable simple or advanced tweak setting, with Simple as the default zero.
 */
using System;
using UnityEngine;

[Serializable]
public enum TweakMode {
	Simple = 0,
	Advanced = 1,
}
