/*
 * Serializable enum of seven anti-aliasing mode choices, numbered consecutively from zero.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum AAMode
{
	FXAA2 = 0,
	FXAA3Console,
	FXAA1PresetA,
	FXAA1PresetB,
	NFAA,
	SSAA,
	DLAA,
}
