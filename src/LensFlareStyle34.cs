/*
 * Serializable enum of three lens flare styles, numbered explicitly 0 through 2.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum LensflareStyle34
{
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}
