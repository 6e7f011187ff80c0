/*
 * Serializable enum choosing Screen (0) or Add (1) blending for the shafts effect.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum ShaftsScreenBlendMode
{
	Screen = 0,
	Add = 1,
}
