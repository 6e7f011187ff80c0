// The start: stands in for the engine loading the tutorial level, whose scene file is not part of
// the project, and plays it from typed commands, one a line, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float frame = 1 / 30f;
	static List<GUIElement> screen = new List<GUIElement>();

	/// <summary>
	/// Builds the tutorial level as its scene holds it, with blank art, in a clean scene.
	/// </summary>
	public static void Build()
	{
		Engine.Clear();
		screen.Clear();
		var player = Make("Player", "Player", null, 0, 0, 0);
		player.transform.eulerAngles = new Vector3(0, 180, 0);
		Make("bullets", "Untagged", player, 0, 0, 0).AddComponent<TextMesh>();
		var handgun = Make("handgun", "Untagged", player, 0, 0, 0);
		var gun = handgun.AddComponent<weapon>();
		handgun.AddComponent<AudioSource>();
		Make("fire_privot", "Untagged", handgun, 0, 0, 1);
		gun.reload_sound = new AudioClip { name = "reload", length = 1 };
		gun.muzzleflash = Art("muzzleflash");
		gun.blood_eff = Art("blood");
		gun.shkvark_eff = Art("impact");
		var camera = Make("Main Camera", "MainCamera", null, 0, 5, 10).AddComponent<test>();
		camera.target = player.transform;
		var cross = Gui("cross_hit", null, 0.5f, 0.5f, "cross_hit");
		cross.gameObject.tag = "croos_hit";
		cross.color = new Color(1, 1, 1, 0);
		cross.pixelInset = new Rect(-16, -16, 32, 32);
		Make("instantiater", "instantiater", null, 0, 0, 0);
		var enemy = Make("enemy", "enemy_man", null, 0, 0, 20);
		Make("hitbox", "enemy", enemy, 0, 5, 20).AddComponent<SphereCollider>().radius = 1;
		Make("wall", "Untagged", null, -10, 5, 10).AddComponent<SphereCollider>().radius = 2;

		var root = Make("tutorial", "Untagged", null, 0, 0, 0);
		var guide = root.AddComponent<tutorial>();
		root.AddComponent<AudioSource>();
		guide.tutor_textures = Enumerable.Range(1, 14).Select(i => new Texture { name = "hint" + i }).ToArray();
		guide.tupe_control_ray_on = new Texture { name = "auto_on" };
		guide.tupe_control_ray_off = new Texture { name = "auto_off" };
		guide.tupe_control_button_on = new Texture { name = "manual_on" };
		guide.tupe_control_button_off = new Texture { name = "manual_off" };
		guide.arrow = Art("arrow").transform;
		guide.arrow2 = Art("arrow2").transform;
		foreach (var name in new[] { "help", "continue" })
		{
			var hint = Gui(name, root, 0.5f, name == "help" ? 0.7f : 0.15f, name);
			hint.gameObject.AddComponent<GUICorrection>();
			hint.gameObject.SetActive(false);
		}
		var sensitivity = Make("sensitivity", "Untagged", root, 0, 0, 0);
		Gui("min", sensitivity, 0.4f, 0.4f, "min");
		Gui("max", sensitivity, 0.6f, 0.4f, "max");
		var label = Make("secvensety", "Untagged", sensitivity, 0.5f, 0.4f, 0).AddComponent<GUIText>();
		label.text = "5";
		screen.Add(label);
		sensitivity.SetActive(false);
		var autoshot = Make("autoshot", "Untagged", root, 0, 0, 0);
		Gui("auto_shot", autoshot, 0.4f, 0.4f, "auto_off");
		Gui("manual_shot", autoshot, 0.6f, 0.4f, "manual_on");
		autoshot.SetActive(false);

		var targets = Make("targets", "Untagged", null, 0, 0, 0);
		var practice = targets.AddComponent<tutorial_targets>();
		practice.targets_num = 8;
		practice.tutorial = root;
		guide.targets = targets;
		for (var i = 1; i <= 3; i++)
		{
			Make("target" + i, "Untagged", targets, i * 3 - 6, 0, 15);
		}
	}

	static GameObject Make(string name, string tag, GameObject parent, float x, float y, float z)
	{
		var made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, y, z);
		made.transform.parent = parent == null ? null : parent.transform;
		return made;
	}

	/// <summary>
	/// A blank placeholder for art that the scene refers to but does not show.
	/// </summary>
	static GameObject Art(string name)
	{
		var art = Make(name, "Untagged", null, 0, 0, 0);
		art.SetActive(false);
		return art;
	}

	/// <summary>
	/// A GUI texture at that place on the screen, in screen fractions; its size is 64 pixels
	/// unless GUICorrection sets it.
	/// </summary>
	static GUITexture Gui(string name, GameObject parent, float x, float y, string texture)
	{
		var gui = Make(name, "Untagged", parent, x, y, 0).AddComponent<GUITexture>();
		gui.texture = new Texture { name = texture };
		gui.pixelInset = new Rect(-32, -32, 64, 64);
		screen.Add(gui);
		return gui;
	}

	/// <summary>
	/// Carries out one command; answers what went wrong, or null.
	/// </summary>
	public static string Play(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : float.NaN).ToArray();
		var command = words.Length == 0 ? "" : words[0] + " " + words.Length;
		if (command == "wait 2" && numbers[0] >= 0)
		{
			for (var i = 0; i < Math.Round(numbers[0] / frame); i++)
			{
				Engine.Frame(frame);
			}
			return null;
		}
		if (command == "touch 3" && !float.IsNaN(numbers[0] + numbers[1]))
		{
			Input.touches = new[] { new Touch { position = new Vector2(numbers[0], numbers[1]), phase = TouchPhase.Began } };
		}
		else if (command == "turn 2" && !float.IsNaN(numbers[0]))
		{
			GameObject.Find("Player").transform.eulerAngles = new Vector3(0, numbers[0], 0);
		}
		else if (command == "fire 1")
		{
			var gun = (weapon)GameObject.Find("handgun").GetComponent(typeof(weapon));
			gun.StartCoroutine(gun.Shoot(Vector3.zero));
		}
		else if (command == "send 3")
		{
			var receiver = GameObject.Find(words[1]);
			if (receiver == null)
			{
				return "no object named " + words[1];
			}
			receiver.SendMessage(words[2], SendMessageOptions.RequireReceiver);
		}
		else
		{
			return "unknown command: " + line;
		}
		Engine.Frame(frame);
		return null;
	}

	/// <summary>
	/// Every active GUI element with its art or text and its screen rect, the bullets label and
	/// the camera's position.
	/// </summary>
	static void Print()
	{
		foreach (var gui in screen.Where(gui => gui.gameObject.activeInHierarchy))
		{
			var rect = gui.GetScreenRect();
			var shows = gui is GUIText ? "\"" + ((GUIText)gui).text + "\"" : ((GUITexture)gui).texture.name + " a=" + ((GUITexture)gui).color.a;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1} at ({2:0.#}, {3:0.#}) {4:0.#}x{5:0.#}", gui.gameObject.name, shows, rect.x, rect.y, rect.width, rect.height));
		}
		Console.WriteLine("bullets: " + ((TextMesh)GameObject.Find("bullets").GetComponent(typeof(TextMesh))).text);
		Console.WriteLine("camera: " + GameObject.Find("Main Camera").transform.position);
	}

	public static void Main()
	{
		Build();
		// The level loads: its scripts wake before the first command.
		Engine.Frame(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var problem = Play(line);
			if (problem != null)
			{
				Console.WriteLine(problem);
			}
			else
			{
				Print();
			}
		}
	}
}
