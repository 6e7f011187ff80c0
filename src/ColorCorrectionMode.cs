/*
 * Serializable enum choosing between Simple (0) and Advanced (1) color correction.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum ColorCorrectionMode
{
	Simple = 0,
	Advanced = 1,
}
