// A plain stand-in for the Unity engine, which can't be had here: only the members called, under
// Unity's own names. The host's part (example/) builds the objects, sets Time.unscaledDeltaTime and
// runs Start, Update and LateUpdate through GameObject.SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			return (a is null || a.destroyed) && (b is null || b.destroyed) || ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in GameObject.scene)
				foreach (MonoBehaviour component in go.components)
					if (type.IsInstanceOfType (component)) return component;
			return null;
		}
	}

	public class GameObject : Object {
		// The objects of the loaded scene; SceneManager.LoadScene destroys them.
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<MonoBehaviour> components = new List<MonoBehaviour> ();
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;

		public GameObject () {
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : MonoBehaviour, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		// Calls the method, public or not, on each component that has it.
		public void SendMessage (string methodName) {
			foreach (MonoBehaviour component in components.ToArray ())
				component.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke (component, null);
		}
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Transform {
		public Vector3 position;
		public Quaternion localRotation;

		// Turns the position by angle degrees about the axis through point.
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			var turn = N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (new N.Vector3 (axis.x, axis.y, axis.z)), angle * MathF.PI / 180);
			var offset = N.Vector3.Transform (new N.Vector3 (position.x - point.x, position.y - point.y, position.z - point.z), turn);
			position = point + new Vector3 (offset.X, offset.Y, offset.Z);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) => prefs.TryGetValue (key, out object value) && value is int i ? i : 0;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static string GetString (string key) => prefs.TryGetValue (key, out object value) && value is string s ? s : "";
		public static void SetString (string key, string value) => prefs[key] = value;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float unscaledDeltaTime;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Mathf {
		public static int FloorToInt (float f) => (int)MathF.Floor (f);
	}

	public static class Application {
		public static void OpenURL (string url) => Console.WriteLine ("Application: opening " + url);
		public static void Quit () => Console.WriteLine ("Application: quitting");
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}

namespace UnityEngine.UI {
	public class Text {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;

		// Destroys the objects of the scene before; the host's part then builds the new scene.
		public static void LoadScene (string sceneName) {
			Console.WriteLine ("SceneManager: loading scene " + sceneName);
			foreach (GameObject go in GameObject.scene) {
				go.destroyed = true;
				foreach (MonoBehaviour component in go.components) component.destroyed = true;
			}
			GameObject.scene.Clear ();
			active.name = sceneName;
		}

		public static Scene GetActiveScene () => active;
	}
}
