/*
 * Serializable enum of two quality settings valued 1 and 2, not from zero.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum Dof34QualitySetting
{
	OnlyBackground = 0x1,
	BackgroundAndForeground = 0x2,
}
