/*
 * Serializable enum whose third value, 3, equals the bitwise OR of the other two.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum BokehDestination
{
	Background = 0x1,
	Foreground = 0x2,
	BackgroundAndForeground = 0x3,
}
