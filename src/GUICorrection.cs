using System;



using UnityEngine;

[System.Serializable]
public class GUICorrection : MonoBehaviour
{
	public GUICorrection()
	{
		this.xs = 10.5f;
		this.ys = 10.5f;
	}
	public float xs;
	public float ys;

	/// <summary>
	/// Sizes the GUITexture to xs percent of the screen's width and ys percent of its height,
	/// centred on the object's position, so that the same layout fits every screen.
	/// </summary>
	public void Update()
	{
		var width = Screen.width * this.xs / 100;
		var height = Screen.height * this.ys / 100;
		guiTexture.pixelInset = new Rect(-width / 2, -height / 2, width, height);
	}
}
