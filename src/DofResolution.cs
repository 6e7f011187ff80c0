/*
 * Serializable enum of three resolution levels valued 2, 3 and 4, not zero-based.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum DofResolution
{
	High = 0x2,
	Medium = 0x3,
	Low = 0x4,
}
