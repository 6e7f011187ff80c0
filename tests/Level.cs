using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Records the messages that the scripts send to parts of the game outside the project.
	/// </summary>
	public class Inbox : MonoBehaviour
	{
		public List<string> got = new List<string>();

		void Pause(object value)
		{
			got.Add("Pause " + value);
		}

		void Play(object value)
		{
			got.Add("Play " + value);
		}

		void newsec(object value)
		{
			got.Add("newsec " + value);
		}

		void tupecontrol(object value)
		{
			got.Add("tupecontrol " + value);
		}

		void ready()
		{
			got.Add("ready");
		}

		void Init()
		{
			got.Add("Init");
		}

		void AddDemage(object value)
		{
			got.Add("AddDemage " + value);
		}

		void ElectroShook(object value)
		{
			got.Add("ElectroShook " + value);
		}

		void StartFire(object value)
		{
			got.Add("StartFire " + value);
		}

		void StartPlazma(object value)
		{
			got.Add("StartPlazma " + value);
		}

		void AutoReload(object value)
		{
			got.Add("AutoReload " + value);
		}
	}

	/// <summary>
	/// The tutorial level as the program builds it, played through the program's own commands.
	/// </summary>
	public abstract class Level
	{
		protected Level()
		{
			Program.Build();
		}

		protected static void Go(params string[] commands)
		{
			foreach (var command in commands)
			{
				Assert.Null(Program.Play(command));
			}
		}

		protected static Inbox Listen(string name)
		{
			return GameObject.Find(name).AddComponent<Inbox>();
		}

		/// <summary>
		/// A child of the tutorial, by its path of names, active or not.
		/// </summary>
		protected static GameObject Part(params string[] path)
		{
			var part = GameObject.Find("tutorial").transform;
			foreach (var name in path)
			{
				part = part.Find(name);
			}
			return part.gameObject;
		}

		protected static string Shown(params string[] path)
		{
			var part = Part(path);
			return part.activeInHierarchy ? part.guiTexture.texture.name : null;
		}

		protected const string Continue = "touch 400 72";
	}
}
