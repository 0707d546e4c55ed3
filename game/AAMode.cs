/*
 * Serializable anti-aliasing modes, each pinned to an explicit integer value.
 */
using System;
using UnityEngine;

[Serializable]
public enum AAMode {
	FXAA2 = 0,
	FXAA1PresetA = 1,
	FXAA1PresetB = 2,
	NFAA = 3,
	SSAA = 4,
	DLAA = 5,
}
