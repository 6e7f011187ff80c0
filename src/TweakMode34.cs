/*
 * Serializable enum of two tweak modes, Basic as 0 and Complex as 1.
 */
using System;



using UnityEngine;

[System.Serializable]
public enum TweakMode34
{
	Basic = 0,
	Complex = 1,
}
