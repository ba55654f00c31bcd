// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts call,
// and the engine's part in running them (Engine.Frame: Awake, OnEnable, Start, Update and coroutines), with no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public static implicit operator bool(Object obj){
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Destroys at once, where Unity waits until the end of the frame; the child objects of a
		/// destroyed GameObject are left alone here, while Unity destroys them with it.
		/// </summary>
		public static void Destroy(Object obj){
			obj.destroyed = true;
			if (obj is Component component) {
				component.gameObject.components.Remove (component);
				Engine.behaviours.Remove (component as MonoBehaviour);
			}
			if (obj is GameObject gameObject) {
				gameObject.components.ToList ().ForEach (Destroy);
			}
		}

		// No scene is unloaded here, so every object already outlives its scene.
		public static void DontDestroyOnLoad(Object target){
		}
	}

	public class GameObject : Object {
		public string name;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<RectTransform> ();
		}

		/// <summary>
		/// Awake waits for the next Engine.Frame here, while Unity calls it during AddComponent on
		/// an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				// The serializer gives a behaviour's public lists as empty lists.
				foreach (FieldInfo field in typeof(T).GetFields ()) {
					if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition () == typeof(List<>)) {
						field.SetValue (component, Activator.CreateInstance (field.FieldType));
					}
				}
				Engine.behaviours.Add (behaviour);
			}
			return component;
		}

		public T GetComponent<T>(){
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity, and scripts under an inactive parent
		/// still run.
		/// </summary>
		public void SetActive(bool value){
			bool wasActive = activeSelf;
			activeSelf = value;
			if (value && !wasActive) {
				foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().Where (b => b.awake).ToList ()) {
					Engine.Call (behaviour, "OnEnable");
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>(){
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		Transform parent;
		List<Transform> children = new List<Transform> ();

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index){
			return children [index];
		}

		/// <summary>
		/// Matches only a direct child's name; Unity's Find also takes a slash-separated path.
		/// </summary>
		public Transform FindChild(string name){
			return children.Find (child => child.gameObject.name == name);
		}

		public void SetParent(Transform newParent){
			parent?.children.Remove (this);
			parent = newParent;
			newParent.children.Add (this);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Vector3 anchoredPosition3D;

		public Vector2 anchoredPosition {
			get { return new Vector2 (anchoredPosition3D.x, anchoredPosition3D.y); }
			set { anchoredPosition3D = new Vector3 (value.x, value.y, anchoredPosition3D.z); }
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		/// <summary>
		/// The coroutine keeps running when its object is deactivated or destroyed, where Unity
		/// stops it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			if (routine.MoveNext ()) {
				Engine.routines.Add (routine);
			}
		}
	}

	// Runs the scripts as the engine does, one frame a call.
	public static class Engine {
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<IEnumerator> routines = new List<IEnumerator> ();

		public static void Frame(int count = 1){
			for (int n = 0; n < count; n++) {
				foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.awake).ToList ()) {
					behaviour.awake = true;
					Call (behaviour, "Awake");
					if (behaviour.gameObject.activeSelf && !behaviour.destroyed) {
						Call (behaviour, "OnEnable");
					}
				}
				foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started && b.gameObject.activeSelf).ToList ()) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
				foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeSelf).ToList ()) {
					Call (behaviour, "Update");
				}
				foreach (IEnumerator routine in routines.ToList ()) {
					if (!routine.MoveNext ()) {
						routines.Remove (routine);
					}
				}
				Input.keysDown.Clear ();
			}
		}

		// A key held down for the next frame.
		public static void Press(KeyCode key){
			Input.keysDown.Add (key);
		}

		// A new start: no objects, no running coroutines, no saved preferences.
		public static void Reset(){
			behaviours.Clear ();
			routines.Clear ();
			PlayerPrefs.DeleteAll ();
			Application.loadedLevel = 0;
			Application.quitRequested = false;
		}

		internal static void Call(MonoBehaviour behaviour, string message){
			behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t){
			t = Math.Clamp (t, 0f, 1f);
			return new Vector2 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector3(Vector2 v){
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public class RectOffset {
		public int left, right;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class HideInInspector : Attribute {
	}

	public enum KeyCode {
		Escape
	}

	public static class Debug {
		public static void Log(object message){
			System.Diagnostics.Trace.WriteLine (message);
		}

		public static void LogError(object message){
			System.Diagnostics.Trace.WriteLine (message);
		}
	}

	public static class Time {
		public static float deltaTime {
			// A fixed sixty frames a second, where Unity gives the real time of the last frame.
			get { return 1f / 60; }
		}
	}

	public static class Input {
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown(KeyCode key){
			return keysDown.Contains (key);
		}
	}

	public static class Application {
		/// <summary>
		/// Settable here, while Unity makes it read-only; Quit only raises a flag, where Unity
		/// closes the player.
		/// </summary>
		public static int loadedLevel;
		public static bool quitRequested;

		public static void Quit(){
			quitRequested = true;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T>(string key, T defaultValue){
			return prefs.TryGetValue (key, out object value) && value is T stored ? stored : defaultValue;
		}

		public static int GetInt(string key, int defaultValue){ return Get (key, defaultValue); }
		public static float GetFloat(string key, float defaultValue){ return Get (key, defaultValue); }
		public static string GetString(string key, string defaultValue){ return Get (key, defaultValue); }
		public static void SetInt(string key, int value){ prefs [key] = value; }
		public static void SetFloat(string key, float value){ prefs [key] = value; }
		public static void SetString(string key, string value){ prefs [key] = value; }

		public static void DeleteAll(){
			prefs.Clear ();
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public float fillAmount;
		public Sprite sprite;
		public bool enabled = true;
	}

	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class ScrollRect : Component {
		public bool horizontal = true;
	}

	public class HorizontalLayoutGroup : Component {
		public RectOffset padding = new RectOffset ();
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
	}
}
