/*
 * Serializable enum of two blend mode choices: Screen is 0 and Add is 1.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum BloomScreenBlendMode
{
	Screen = 0,
	Add = 1,
}
