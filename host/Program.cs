//Stand-in for the Unity player: it builds the scene, calls Awake and Start, then plays lines of standard input as
//key presses, button presses, inspector values and saved values
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds one object per game component, fills its empty reference fields, runs Awake and then
// Start, and then plays standard input line by line until input ends or the quitting event fires.
// Each line goes to Scene.Command, which holds a key for one Update pass, sets a field, saves an
// int preference, prints the active object tree, or invokes a method by class and name.
// Scene.objects is shared: NewObject records every object it creates, and Print walks that list by
// parent.
List<MonoBehaviour> scene = Scene.Build ();
bool quit = false;
// The flag is checked before each read, so the command that quits finishes and no further line is
// read.
Application.quitting += () => quit = true;
string line;
while (!quit && (line = Console.ReadLine ()) != null) {
	Scene.Command (scene, line);
}

public class Scene {

	//Every object of the scene, for the screen command
	public static List<GameObject> objects = new List<GameObject> ();
	/// <summary>
	/// Array lengths by field name; an array field not listed here makes Fill throw during Build.
	/// </summary>
	static Dictionary<string, int> array_sizes = new Dictionary<string, int> { { "tools_names", 9 }, { "tool_icons", 10 }, { "battery_lv", 3 } };

	//One object for each component class of the game, its empty reference fields filled as a scene holds them; then Awake and Start
	public static List<MonoBehaviour> Build (){
		objects.Clear ();
		List<MonoBehaviour> scene = typeof(MainActivity).Assembly.GetTypes ()
			.Where (t => t.Namespace == null && !t.IsAbstract && t.IsSubclassOf (typeof(MonoBehaviour)))
			.Select (t => (MonoBehaviour)NewObject (t.Name, null).AddComponent (t)).ToList ();
		foreach (MonoBehaviour component in scene) {
			foreach (FieldInfo field in component.GetType ().GetFields ()) {
				// Only null fields declared by the game's own classes are filled, so fields
				// already set by initializers are kept.
				if (!field.IsStatic && field.DeclaringType.Namespace == null && field.GetValue (component) == null) {
					field.SetValue (component, Fill (scene, component.gameObject, field.FieldType, field.Name));
				}
			}
		}
		// Every Awake runs before any Start.
		scene.ForEach (c => Call (c, "Awake"));
		scene.ForEach (c => Call (c, "Start"));
		return scene;
	}

	static object Fill (List<MonoBehaviour> scene, GameObject owner, Type type, string name){
		if (type.IsArray) {
			// Elements are named after the field plus their index, so tools_names gets
			// tools_names0 to tools_names8.
			Array array = Array.CreateInstance (type.GetElementType (), array_sizes [name]);
			for (int i = 0; i < array.Length; i++) {
				array.SetValue (Fill (scene, owner, type.GetElementType (), name + i), i);
			}
			return array;
		}
		if (type == typeof(GameObject)) {
			return NewObject (name, owner);
		}
		if (type == typeof(Sprite)) {
			return new Sprite { name = name };
		}
		if (type.IsSubclassOf (typeof(MonoBehaviour))) {
			// Component fields point to the scene's existing instance rather than a new one.
			return scene.First (type.IsInstanceOfType);
		}
		// A Text field named label gives an object label under the owner, with a child Text that
		// holds the component.
		return NewObject (type.Name, NewObject (name, owner)).AddComponent (type);
	}

	static GameObject NewObject (string name, GameObject parent){
		GameObject game_object = new GameObject (name);
		game_object.transform.parent = parent?.transform;
		objects.Add (game_object);
		return game_object;
	}

	static void Call (MonoBehaviour component, string method, params object[] args){
		// A component without the method is skipped.
		component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, args);
	}

	//One line of input: key, set, pref, screen, or a button press "Class method [argument]"
	public static void Command (List<MonoBehaviour> scene, string line){
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (words.Length == 2 && words [0] == "key") {
				Input.held.Add (Enum.Parse<KeyCode> (words [1]));
				// The active list is taken before any Update runs, and the key counts as held only
				// during this pass.
				scene.Where (c => c.gameObject.activeInHierarchy).ToList ().ForEach (c => Call (c, "Update"));
				Input.held.Clear ();
			} else if (words.Length == 4 && words [0] == "set") {
				MonoBehaviour component = scene.First (c => c.GetType ().Name == words [1]);
				FieldInfo field = component.GetType ().GetField (words [2]);
				field.SetValue (component, Convert.ChangeType (words [3], field.FieldType));
			} else if (words.Length == 3 && words [0] == "pref") {
				PlayerPrefs.SetInt (words [1], int.Parse (words [2]));
			} else if (words.Length == 1 && words [0] == "screen") {
				Print (null, "");
			} else {
				MonoBehaviour component = scene.First (c => c.GetType ().Name == words [0]);
				// Overloads are chosen by argument count: "Character sleep true" calls sleep(bool)
				// with true converted.
				MethodInfo method = component.GetType ().GetMethods ().First (m => m.Name == words [1] && m.GetParameters ().Length == words.Length - 2);
				method.Invoke (component, method.GetParameters ().Select ((p, i) => Convert.ChangeType (words [i + 2], p.ParameterType)).ToArray ());
			}
		} catch (TargetInvocationException e) {
			// Errors thrown inside the game's method are reported by message, while an unknown
			// class or unparsable value falls to Unknown line.
			Console.WriteLine ("Exception: " + e.InnerException.Message);
		} catch (Exception) {
			Console.WriteLine ("Unknown line: " + line);
		}
	}

	//Each object active in the hierarchy, with its text or sprite
	static void Print (Transform parent, string indent){
		// A null parent selects the roots, and an inactive object hides its whole subtree.
		foreach (GameObject game_object in objects.Where (o => o.transform.parent == parent && o.activeSelf)) {
			Text text = game_object.GetComponent<Text> ();
			Image image = game_object.GetComponent<Image> ();
			Console.WriteLine (indent + game_object.name + (text != null ? ": " + text.text : "") + (image != null ? ": " + image.sprite?.name : ""));
			Print (game_object.transform, indent + "  ");
		}
	}
}
