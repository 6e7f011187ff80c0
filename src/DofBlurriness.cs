/*
 * Serializable enum of three blurriness levels with power-of-two values 1, 2 and 4.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum DofBlurriness
{
	Low = 0x1,
	High = 0x2,
	VeryHigh = 0x4,
}
