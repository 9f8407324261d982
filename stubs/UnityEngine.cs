// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): not the engine, only the members
// that the scripts in src/ use, plus Engine, through which a host (example/Program.cs) builds
// scenes and runs frames. Nothing is drawn; a frame calls Awake, Start and Update as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null);
		}

		// Components on the live scene's active objects.
		public static Object[] FindObjectsOfType (Type type)
		{
			return Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
		}

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType (type).FirstOrDefault ();
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof (T));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		bool active = true;

		// A new object joins the loaded scene, as in the engine.
		public GameObject ()
		{
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		// True only in the frame after the host pressed the key.
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		// One fixed frame of 1/60 s, scaled by timeScale: 0 while paused.
		public static float deltaTime {
			get { return timeScale / 60f; }
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class PlayerPrefs
	{
		// One value a key, in memory; an int and a float are told apart as in the engine, so a
		// float saved under a key reads as 0 from GetInt.
		public static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static bool HasKey (string key)
		{
			return saved.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			return saved.GetValueOrDefault (key) is int value ? value : 0;
		}

		public static float GetFloat (string key)
		{
			return saved.GetValueOrDefault (key) is float value ? value : 0f;
		}

		public static void SetInt (string key, int value)
		{
			saved[key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			saved[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		// Takes effect at the end of the current frame.
		public static void LoadLevel (int level)
		{
			Engine.pendingLevel = level;
		}

		// Ends the host's run, never the process.
		public static void Quit ()
		{
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The host's side: the loaded scene's objects, the keys down this frame, the scene builder that
	/// the host registers, and the frame.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Action<int> sceneBuilder;
		public static int pendingLevel = -1;
		public static bool quit;

		// Drops every object and builds the scene.
		public static void Load (int level)
		{
			objects.Clear ();
			pendingLevel = -1;
			Application.loadedLevel = level;
			sceneBuilder (level);
		}

		// Each enabled behaviour on an active object gets Awake then Start in its first frame,
		// then Update every frame. Keys are released after the frame, then a pending load runs.
		public static void Frame ()
		{
			MonoBehaviour[] live = Object.FindObjectsOfType (typeof (MonoBehaviour)).Cast<MonoBehaviour> ().Where (b => b.enabled).ToArray ();
			MonoBehaviour[] fresh = live.Where (b => !b.started).ToArray ();
			foreach (MonoBehaviour behaviour in fresh) {
				behaviour.started = true;
				Call (behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in fresh) {
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in live) {
				if (behaviour.enabled && behaviour.gameObject.activeSelf) {
					Call (behaviour, "Update");
				}
			}
			keys.Clear ();
			if (pendingLevel >= 0) {
				Load (pendingLevel);
			}
		}

		static void Call (MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
