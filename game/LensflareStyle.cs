/*
 * Serializable lens-flare styles, where Combined at 2 follows the two single styles.
 */
using System;
using UnityEngine;

[Serializable]
public enum LensflareStyle {
	Ghosting = 0,
	Hollywood = 1,
	Combined = 2,
}
