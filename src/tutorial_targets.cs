/*
 * Counts targets_num down on each down() call and sends ready to the tutorial object at 7, 5, 2
 * and 0; init broadcasts Init to this object and its children.
 */
using System;



using UnityEngine;

[System.Serializable]
public class tutorial_targets : MonoBehaviour
{
	public int targets_num;
	public GameObject tutorial;

	public void Start()
	{
	}

	public void init()
	{
		gameObject.BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Starting from 10, for example, ready fires on the 3rd, 5th, 8th and 10th call.
	/// </summary>
	public void down()
	{
		targets_num--;
		if (targets_num == 7)
		{
			this.tutorial.SendMessage("ready", SendMessageOptions.DontRequireReceiver);
		}
		if (targets_num == 5)
		{
			this.tutorial.SendMessage("ready", SendMessageOptions.DontRequireReceiver);
		}
		if (targets_num == 2)
		{
			this.tutorial.SendMessage("ready", SendMessageOptions.DontRequireReceiver);
		}
		if (targets_num == 0)
		{
			this.tutorial.SendMessage("ready", SendMessageOptions.DontRequireReceiver);
		}
	}
}
