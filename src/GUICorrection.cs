using System;



using UnityEngine;

[System.Serializable]
public class GUICorrection : MonoBehaviour
{
	public GUICorrection()
	{
		this.xs = (float)10.5;
		this.ys = (float)10.5;
	}
	public float xs;
	public float ys;

	/// <summary>
	/// Sizes the GUITexture to xs percent of the screen's width and ys percent of its height,
	/// centred on the object's position, so that the same layout fits every screen.
	/// </summary>
	public void Update()
	{
		var width = Screen.width * this.xs / (float)100;
		var height = Screen.height * this.ys / (float)100;
		guiTexture.pixelInset = new Rect(-width / (float)2, -height / (float)2, width, height);
	}
}
