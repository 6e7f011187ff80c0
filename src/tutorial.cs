/*
 * Runs a step-by-step tutorial as a stage machine in which help_num holds the current stage.
 * Update does each stage's setup once, latched by help_enabe: it shows one help texture and often
 * pauses the enemies, instantiater and the player through Set_Pause. A stage ends in one of three
 * ways: a tap on the continue button when need_touch is set, the player turning to near zero yaw
 * in stage 3, or ready(), which tutorial_targets sends as a message. GO starts stage 1 three
 * seconds after Awake, and Size pulses the help image while a stage waits on a player action.
 */
using System.Collections;

using System;


using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class tutorial : MonoBehaviour
{
	/// <summary>
	/// Endless pulse: 20 steps add 0.05 to the GUICorrection xs and ys (1.0 in total), then 20
	/// steps take it back, with a 0.01 s wait per step, so one cycle spans at least 40 frames. It
	/// never ends by itself; callers stop it by name and reset xs and ys.
	/// </summary>
	public System.Collections.IEnumerator Size()
	{
		while (true)
		{
			var j = 0;
			while (j < 20)
			{
				((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).xs = ((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).xs + 0.05f;
				((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).ys = ((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).ys + 0.05f;
				yield return new WaitForSeconds(0.01f);
				j++;
			}
			var i = 0;
			while (i < 20)
			{
				((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).xs = ((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).xs - 0.05f;
				((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).ys = ((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).ys - 0.05f;
				yield return new WaitForSeconds(0.01f);
				i++;
			}
		}
	}

	/// <summary>
	/// Advances the stage from outside Update. It resumes the paused objects, clears the latch so
	/// the next stage's setup runs on the next Update, hides the panels and stops the pulse.
	/// StopCoroutine with a string only stops coroutines started with that same string, which is
	/// why Size is always started by name.
	/// </summary>
	public void ready()
	{
		Set_Play();
		help_enabe = false;
		help_num++;
		help_gui.gameObject.SetActive(false);
		continue_button.gameObject.SetActive(false);
		// Stopping the pulse can leave xs and ys partway through a cycle, so both are forced to a
		// fixed 10.5 right after.
		StopCoroutine("Size");
		((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).xs = 10.5f;
		((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).ys = 10.5f;
	}

	/// <summary>
	/// Started by name in Awake. After 3 seconds it shows the first panel and sets stage 1, whose
	/// setup Update runs on its next frame because help_enabe is still false.
	/// </summary>
	public System.Collections.IEnumerator GO()
	{
		yield return new WaitForSeconds(3);
		help_gui.gameObject.SetActive(true);
		continue_button.gameObject.SetActive(true);
		help_num = 1;
	}

	/// <summary>
	/// Sends Pause to each object tagged enemy_man that exists at call time, to instantiater with
	/// an argument of 0, and to the player. DontRequireReceiver skips objects without a Pause
	/// method without error, and objects tagged later are not paused.
	/// </summary>
	public void Set_Pause()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_man");
		int i = 0;
		for (int count = enemies.Length; i < count; i++)
		{
			print(enemies[i].name);
			enemies[i].SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
		}
		instantiater.SendMessage("Pause", 0, SendMessageOptions.DontRequireReceiver);
		player.SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Mirror of Set_Pause that sends Play to the same three targets; ready() and the continue tap
	/// call it before moving on.
	/// </summary>
	public void Set_Play()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_man");
		int i = 0;
		for (int count = enemies.Length; i < count; i++)
		{
			print(enemies[i].name);
			enemies[i].SendMessage("Play", SendMessageOptions.DontRequireReceiver);
		}
		instantiater.SendMessage("Play", 0, SendMessageOptions.DontRequireReceiver);
		player.SendMessage("Play", SendMessageOptions.DontRequireReceiver);
	}
	public Texture[] tutor_textures;
	public GUITexture continue_button;
	public GUITexture help_gui;
	/// <summary>
	/// Current stage: 0 until GO sets 1. Values past 15 match no block in Update, so the tutorial
	/// then goes idle.
	/// </summary>
	int help_num;
	/// <summary>
	/// Latch set once a stage's setup has run so Update doesn't repeat it every frame; clearing it
	/// re-runs setup for whatever help_num then holds.
	/// </summary>
	bool help_enabe;
	/// <summary>
	/// When true, a tap on continue_button ends the stage; stages that wait on a player action set
	/// it false.
	/// </summary>
	bool need_touch = true;
	GameObject instantiater;
	GameObject player;
	Transform pause_window;
	GUITexture min_sec_button;
	GUITexture max_sec_button;
	GUIText sec_num;
	/// <summary>
	/// Sensitivity adjusted in stage 4, kept between 0.1 and 1 in steps of 0.1 and starting at 0.5
	/// on every run.
	/// </summary>
	float secvensity = 0.5f;
	Transform autoshot_root;
	GUITexture tupe_control_ray;
	public Texture tupe_control_ray_on;
	public Texture tupe_control_ray_off;
	GUITexture tupe_control_button;
	public Texture tupe_control_button_on;
	public Texture tupe_control_button_off;
	public Transform arrow;
	public Transform arrow2;
	public GameObject targets;

	/// <summary>
	/// Looks up scene objects by tag and child transforms by name. Each lookup must succeed, since
	/// a null result makes the following member access throw. It then starts GO by name.
	/// </summary>
	public void Awake()
	{
		instantiater = GameObject.FindGameObjectWithTag("instantiater");
		player = GameObject.FindGameObjectWithTag("Player");
		continue_button = this.transform.Find("continue").guiTexture;
		help_gui = this.transform.Find("help").guiTexture;
		pause_window = this.transform.Find("sensitivity");
		min_sec_button = pause_window.Find("min").guiTexture;
		max_sec_button = pause_window.Find("max").guiTexture;
		sec_num = pause_window.Find("secvensety").guiText;
		autoshot_root = transform.Find("autoshot");
		tupe_control_ray = autoshot_root.Find("auto_shot").guiTexture;
		tupe_control_button = autoshot_root.Find("manual_shot").guiTexture;
		StartCoroutine("GO");
	}

	public void Update()
	{
		// Stage 1: GO has already shown the panel, so setup only plays the sound, pauses and picks
		// a texture. tutor_textures needs at least 14 entries, since stage 15 reads index 13.
		if (help_num == 1 && !help_enabe)
		{
			audio.Play();
			need_touch = true;
			help_enabe = true;
			Set_Pause();
			help_gui.texture = tutor_textures[0];
		}
		if (help_num == 2 && !help_enabe)
		{
			audio.Play();
			need_touch = true;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			continue_button.gameObject.SetActive(true);
			Set_Pause();
			help_gui.texture = tutor_textures[1];
		}
		// Stage 3 waits for the player to turn rather than tap: need_touch is false, the panel
		// pulses, and the yaw check below runs every frame, including the setup frame.
		if (help_num == 3)
		{
			if (!help_enabe)
			{
				audio.Play();
				need_touch = false;
				help_enabe = true;
				help_gui.gameObject.SetActive(true);
				help_gui.texture = tutor_textures[2];
				StartCoroutine("Size");
			}
			// eulerAngles.y lies in [0, 360), so this accepts a yaw within 10 degrees of zero on
			// either side; for example, 355 and 5 pass but 20 does not.
			if (player.transform.eulerAngles.y < 10 || player.transform.eulerAngles.y > 350)
			{
				// Same teardown as ready() minus Set_Play, since stage 3 never paused anything.
				help_enabe = false;
				help_num++;
				help_gui.gameObject.SetActive(false);
				continue_button.gameObject.SetActive(false);
				StopCoroutine("Size");
				((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).xs = 10.5f;
				((GUICorrection)help_gui.gameObject.GetComponent(typeof(GUICorrection))).ys = 10.5f;
			}
		}
		// Stage 4 opens the sensitivity window beside the help panel and handles its buttons every
		// frame until the continue tap, which also hides the window.
		if (help_num == 4)
		{
			if (!help_enabe)
			{
				audio.Play();
				need_touch = true;
				help_enabe = true;
				help_gui.gameObject.SetActive(true);
				continue_button.gameObject.SetActive(true);
				pause_window.gameObject.SetActive(true);
				Set_Pause();
				help_gui.texture = tutor_textures[3];
			}
			var i = 0;
			Touch[] touches = Input.touches;
			for (int count = touches.Length; i < count; i++)
			{
				// Only a touch in its Began phase counts, so a held finger steps the value once,
				// not every frame.
				if (max_sec_button.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
				{
					// Clamped after adding, so 0.9 + 0.1 landing slightly above 1 is set back to
					// exactly 1. The value is saved under sec and sent to the player as newsec.
					secvensity += 0.1f;
					print(secvensity);
					if (secvensity > 1)
					{
						secvensity = 1;
					}
					// RoundToInt absorbs float drift either way, so 0.70000005 shows 7 and
					// 0.29999998 shows 3.
					sec_num.text = Mathf.RoundToInt(secvensity * 10).ToString();
					PlayerPrefs.SetFloat("sec", secvensity);
					player.SendMessage("newsec", secvensity, SendMessageOptions.DontRequireReceiver);
				}
				if (min_sec_button.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
				{
					// The lower bound is 0.1: 0.2 - 0.1 can come out just under 0.1 in float
					// arithmetic and is clamped back, so the display never drops below 1.
					secvensity -= 0.1f;
					if (secvensity < 0.1f)
					{
						secvensity = 0.1f;
					}
					print(secvensity);
					sec_num.text = Mathf.RoundToInt(secvensity * 10).ToString();
					PlayerPrefs.SetFloat("sec", secvensity);
					player.SendMessage("newsec", secvensity, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		if (help_num == 5 && !help_enabe)
		{
			audio.Play();
			need_touch = true;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			continue_button.gameObject.SetActive(true);
			Set_Pause();
			help_gui.texture = tutor_textures[4];
		}
		// Stage 6 shows arrow with no continue button and no pause. Update has no exit from it or
		// from stage 7, so only ready() advances both.
		if (help_num == 6 && !help_enabe)
		{
			audio.Play();
			need_touch = false;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			arrow.gameObject.SetActive(true);
			help_gui.texture = tutor_textures[5];
		}
		// Stage 7 has no setup and leaves help_enabe false, so no panel shows and play goes on
		// until ready() arrives.
		if (help_num == 7)
		{
			need_touch = false;
		}
		if (help_num == 8 && !help_enabe)
		{
			audio.Play();
			need_touch = true;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			continue_button.gameObject.SetActive(true);
			Set_Pause();
			// tutorial_targets broadcasts Init to its children and later sends ready back when its
			// count reaches 7, 5, 2 and 0.
			targets.SendMessage("init", SendMessageOptions.DontRequireReceiver);
			help_gui.texture = tutor_textures[6];
			arrow2.gameObject.SetActive(true);
		}
		// Stages 9, 12 and 14 share one shape: the panel pulses, with no continue button and no
		// pause, until ready() arrives.
		if (help_num == 9 && !help_enabe)
		{
			audio.Play();
			need_touch = false;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			help_gui.texture = tutor_textures[7];
			StartCoroutine("Size");
		}
		if (help_num == 10 && !help_enabe)
		{
			audio.Play();
			Set_Pause();
			need_touch = true;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			continue_button.gameObject.SetActive(true);
			help_gui.texture = tutor_textures[8];
		}
		if (help_num == 11 && !help_enabe)
		{
			audio.Play();
			Set_Pause();
			need_touch = true;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			continue_button.gameObject.SetActive(true);
			help_gui.texture = tutor_textures[9];
		}
		if (help_num == 12 && !help_enabe)
		{
			audio.Play();
			need_touch = false;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			help_gui.texture = tutor_textures[10];
			StartCoroutine("Size");
		}
		// Stage 13 offers an auto or manual choice. Each tap swaps the two button textures, stores
		// the choice in PlayerPrefs under tupe_control and tells the player through tupecontrol.
		if (help_num == 13)
		{
			if (!help_enabe)
			{
				audio.Play();
				Set_Pause();
				need_touch = true;
				help_enabe = true;
				autoshot_root.gameObject.SetActive(true);
				help_gui.gameObject.SetActive(true);
				continue_button.gameObject.SetActive(true);
				help_gui.texture = tutor_textures[11];
			}
			var i = 0;
			Touch[] touches = Input.touches;
			for (int count = touches.Length; i < count; i++)
			{
				if (tupe_control_ray.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
				{
					tupe_control_ray.texture = tupe_control_ray_on;
					tupe_control_button.texture = tupe_control_button_off;
					PlayerPrefs.SetString("tupe_control", "auto");
					player.SendMessage("tupecontrol", "auto", SendMessageOptions.DontRequireReceiver);
				}
				if (tupe_control_button.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
				{
					tupe_control_ray.texture = tupe_control_ray_off;
					tupe_control_button.texture = tupe_control_button_on;
					PlayerPrefs.SetString("tupe_control", "manual");
					player.SendMessage("tupecontrol", "manual", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		if (help_num == 14 && !help_enabe)
		{
			audio.Play();
			need_touch = false;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			help_gui.texture = tutor_textures[12];
			StartCoroutine("Size");
		}
		if (help_num == 15 && !help_enabe)
		{
			audio.Play();
			Set_Pause();
			need_touch = true;
			help_enabe = true;
			help_gui.gameObject.SetActive(true);
			continue_button.gameObject.SetActive(true);
			help_gui.texture = tutor_textures[13];
		}
		// Shared exit for every stage that waits on a tap. It runs after the stage blocks and
		// hides every panel any stage may have opened. Because help_enabe is now false, the next
		// stage's setup runs on the following frame.
		if (help_enabe && need_touch)
		{
			var i = 0;
			Touch[] touches = Input.touches;
			for (int count = touches.Length; i < count; i++)
			{
				if (continue_button.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
				{
					Set_Play();
					help_enabe = false;
					help_num++;
					help_gui.gameObject.SetActive(false);
					continue_button.gameObject.SetActive(false);
					pause_window.gameObject.SetActive(false);
					autoshot_root.gameObject.SetActive(false);
					if (help_num == 13)
					{
						print("ARROW@@@@@@@@@@@@@22222");
					}
				}
			}
		}
	}
}
