// Stand-in for the Unity engine, which is not to be had: the scene's objects, their components and
// the behaviours' coroutines and messages, kept plain. Only what the scripts, example/ and tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// A new object named after the original, with its tag, at that pose; components are not
		/// copied, as the originals are only art.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = new GameObject(original.name + "(Clone)");
			clone.tag = ((GameObject)original).tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.activeSelf = true;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GUITexture guiTexture
		{
			get { return (GUITexture)GetComponent(typeof(GUITexture)); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponent(type) ?? transform.children.Select(child => child.gameObject.GetComponentInChildren(type)).FirstOrDefault(found => found != null);
		}

		/// <summary>
		/// Switching an object off ends the coroutines of the behaviours it hides and calls their
		/// OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			var hidden = Below();
			this.activeSelf = value;
			if (!value)
			{
				foreach (var behaviour in hidden)
				{
					Engine.Stop(behaviour, null);
					if (behaviour.awoken)
					{
						Engine.Call(behaviour, "OnDisable", null);
					}
				}
			}
		}

		/// <summary>
		/// The behaviours of this object and all below it that are active.
		/// </summary>
		internal List<MonoBehaviour> Below()
		{
			var found = new List<MonoBehaviour>();
			if (activeInHierarchy)
			{
				found.AddRange(components.OfType<MonoBehaviour>());
				foreach (var child in transform.children)
				{
					found.AddRange(child.gameObject.Below());
				}
			}
			return found;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			var receivers = activeInHierarchy ? components.OfType<MonoBehaviour>() : Enumerable.Empty<MonoBehaviour>();
			Engine.Send(receivers, methodName, value, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			Engine.Send(Below(), methodName, null, options);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.Where(found => found.tag == tag && found.activeInHierarchy).ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(found => found.name == name && found.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUITexture guiTexture
		{
			get { return (GUITexture)GetComponent(typeof(GUITexture)); }
		}

		public GUIText guiText
		{
			get { return (GUIText)GetComponent(typeof(GUIText)); }
		}

		public AudioSource audio
		{
			get { return (AudioSource)GetComponent(typeof(AudioSource)); }
		}

		public Light light
		{
			get { return (Light)GetComponent(typeof(Light)); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the named method's body to its first yield at once; StopCoroutine ends it by that
		/// name.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			Engine.Call(this, methodName, null);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine, null);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.Stop(this, methodName);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>
		/// Children keep their own world pose: they do not follow their parent.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform root
		{
			get { return parent == null ? this : parent.root; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		/// <summary>
		/// The direct child of that name, active or not.
		/// </summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault(child => child.gameObject.name == name);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
		}
	}
}
