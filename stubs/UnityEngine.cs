//Stand-in for the Unity engine, which can't run here: only what the game's scripts and the host call
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name){
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value){
			activeSelf = value;
		}

		public Component AddComponent (Type type){
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		public T GetComponent<T> () where T : Component {
			return components.Find (c => c is T) as T;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}

	public class RectTransform : Component {
		public Vector2 sizeDelta;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b){ return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public class Mathf {
		public static int Clamp (int value, int min, int max){ return Math.Clamp (value, min, max); }
		public static float Clamp (float value, float min, float max){ return Math.Clamp (value, min, max); }
	}

	public class Time {
		public static float timeScale = 1;
	}

	public class Screen {
		public static int sleepTimeout;
		/// <summary>
		/// Fixed at 1280 by 720; Unity's Screen reports the real display size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }

	public class Input {
		//The keys held this frame, set by the host
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static bool GetKey (KeyCode key){ return held.Contains (key); }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer }

	public class Application {
		public static event Action quitting;
		/// <summary>
		/// A settable field taken from the host's OS, never IPhonePlayer unless set; Unity's
		/// platform is read-only.
		/// </summary>
		public static RuntimePlatform platform = OperatingSystem.IsMacOS () ? RuntimePlatform.OSXPlayer :
			OperatingSystem.IsWindows () ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// Logs and raises quitting but the process goes on; Unity's Quit closes the player.
		/// </summary>
		public static void Quit (){
			Debug.Log ("Application quit");
			quitting?.Invoke ();
		}

		//No renderer here: the capture is only logged
		public static void CaptureScreenshot (string filename){
			Debug.Log ("Screenshot " + filename);
		}
	}

	public class WaitForSeconds {
		/// <summary>
		/// The seconds are dropped; Unity's keeps them, so a coroutine yielding it waits that long.
		/// </summary>
		public WaitForSeconds (float seconds){ }
	}

	public class Debug {
		public static void Log (object message){ Console.WriteLine (message); }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object {
		public string text;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume;
		/// <summary>
		/// Logs the clip name at once and ignores the delay; Unity starts the clip after delay
		/// seconds.
		/// </summary>
		public void PlayDelayed (float delay){ Debug.Log ("Sound " + clip.name); }
	}

	//Saved values, kept in memory
	public class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key){ return values.GetValueOrDefault (key); }
		public static void SetInt (string key, int value){ values [key] = value; }
		public static void DeleteAll (){ values.Clear (); }
	}

	//A text gets its file from the Resources folder beside the build; art and sound a blank placeholder named after the path
	public class Resources {
		public static T Load<T> (string path) where T : Object, new() {
			if (typeof(T) != typeof(TextAsset)) {
				return new T { name = path };
			}
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists (file) ? new TextAsset { name = path, text = File.ReadAllText (file) } as T : null;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
