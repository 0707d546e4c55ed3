/*
 * Names the three coordinate axes as serializable values 0 through 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum ConstraintAxis {
	X = 0,
	Y = 1,
	Z = 2,
}
