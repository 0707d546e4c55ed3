/*
 * Serializable basic or complex tweak setting, with Basic as the default zero.
 */
using System;
using UnityEngine;

[Serializable]
public enum TweakMode34 {
	Basic = 0,
	Complex = 1,
}
