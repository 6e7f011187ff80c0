// Stand-in for the Unity engine, which is not to be had: GUI elements on the screen, and art,
// sound, animation, particles and lights, which draw or play for nobody. Only what the scripts,
// example/ and tests call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		/// <summary>
		/// The transform's position in screen fractions times the screen's size, plus a texture's
		/// pixelInset.
		/// </summary>
		public Rect GetScreenRect()
		{
			var inset = this is GUITexture ? ((GUITexture)this).pixelInset : new Rect();
			return new Rect(transform.position.x * Screen.width + inset.x, transform.position.y * Screen.height + inset.y, inset.width, inset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	/// <summary>
	/// Blank art: only its name.
	/// </summary>
	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Animation : Behaviour
	{
		public void Play()
		{
		}
	}

	/// <summary>
	/// Each emitted particle lives one second.
	/// </summary>
	public class ParticleEmitter : Component
	{
		List<float> deaths = new List<float>();

		public int particleCount
		{
			get { return deaths.FindAll(death => death > Time.time).Count; }
		}

		public void Emit()
		{
			deaths.Add(Time.time + 1);
		}
	}

	public class LineRenderer : Component
	{
	}

	public class Light : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
