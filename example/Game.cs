/*
 * Drives the game from typed commands. Start resets the engine, registers the four scenes and asks
 * for scene 0, then steps one frame, because a requested load only happens at the end of a frame,
 * where the new scene's Awake and Start also run. Do splits a line into a verb and the rest and
 * dispatches it. Click, fire and zoom each advance exactly one frame and wait advances many, while
 * aim, state, key and axis change things without stepping. Show reads the scene, prefs and
 * component state and changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's part: loads the first scene and turns each typed command into clicks, input and time.
public static class Game
{
	public static void Start()
	{
		EngineLoop.Reset();
		Scenes.Register();
		Application.LoadLevel(0);
		EngineLoop.Step();
	}

	public static void Do(string line)
	{
		// At most two parts, the verb and the whole rest, which is trimmed below, so names with
		// spaces such as Main Camera stay one argument.
		string[] word = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = word.Length > 1 ? word[1].Trim() : null;
		switch (word.Length == 0 ? "" : word[0])
		{
			case "": break;
			case "click": Click(arg); break;
			// wait 1 runs Math.Round(1 / 0.02) = 50 frames, whatever the time scale.
			case "wait": EngineLoop.Run(Number(arg)); break;
			case "aim": Aim(arg); break;
			case "fire": Press("Fire1"); break;
			case "zoom": Press("Fire2"); break;
			// key LeftShift down holds the key and any other ending releases it; a name Enum.Parse
			// does not know throws, and Program's loop prints that as a bad command.
			case "key": Input.SetKey(Enum.Parse<KeyCode>(arg.Split(' ')[0]), arg.EndsWith(" down")); break;
			case "axis": Input.SetAxis(arg.Split(' ')[0], Number(arg.Split(' ')[1])); break;
			case "state": EnterState(arg); break;
			case "show": if (arg == null) Show(); else Show(arg); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + word[0]); break;
		}
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same on any locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go) Console.WriteLine("no active object " + name);
		return go;
	}

	// As NGUI delivers it: the OnClick message, unless the button is disabled; then one frame.
	static void Click(string name)
	{
		GameObject go = Active(name);
		if (!go) return;
		UIImageButton button = go.GetComponent<UIImageButton>();
		// A disabled button gets no OnClick, but the frame below still steps.
		if (button && !button.isEnabled) Console.WriteLine(name + " is disabled");
		else go.SendMessage("OnClick");
		EngineLoop.Step();
	}

	/// <summary>
	/// The press lasts one frame: Step clears it at its end, so GetButtonDown is true only during
	/// that frame's Updates.
	/// </summary>
	static void Press(string button)
	{
		Input.PressButton(button);
		EngineLoop.Step();
	}

	// Turns the player to face NAME or NAME/CHILD.
	static void Aim(string path)
	{
		string[] part = path.Split('/');
		GameObject player = Active("Player"), target = Active(part[0]);
		if (!player || !target) return;
		Transform t = part.Length > 1 ? target.transform.Find(part[1]) : target.transform;
		if (!t) { Console.WriteLine("no child " + path); return; }
		SphereCollider collider = t.GetComponent<SphereCollider>();
		// With a sphere collider, its center is added unrotated to the world position: a transform
		// at (150,0,250) with center (0,1.4,1.3) is aimed at (150,1.4,251.3).
		Vector3 point = t.position + (collider ? collider.center : Vector3.zero);
		player.transform.rotation = Quaternion.LookRotation(point - player.transform.position);
		Console.WriteLine("aiming at " + path);
	}

	// The animator controller's part: the animator on NAME enters STATE.
	static void EnterState(string arg)
	{
		// Splits at the last space, so object names may hold spaces: Wolf1 Attack gives the object
		// Wolf1 and the state Attack.
		int space = arg.LastIndexOf(' ');
		GameObject go = Active(arg.Substring(0, space));
		if (go) go.GetComponent<Animator>().Play(arg.Substring(space + 1));
	}

	static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		Console.WriteLine("prefs " + (File.Exists(PlayerPrefs.path) ? string.Join(" ", File.ReadAllLines(PlayerPrefs.path)) : ""));
		Console.WriteLine("objects " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name)));
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			Console.WriteLine("label " + label.name + ": " + label.text);
	}

	static void Show(string name)
	{
		// Inactive objects count here, unlike in Active, and the first match by name wins.
		Transform t = UnityEngine.Object.FindObjectsOfType<Transform>(true).FirstOrDefault(x => x.name == name);
		if (!t) { Console.WriteLine("no object " + name); return; }
		Console.WriteLine(name + ": active " + t.gameObject.activeInHierarchy + ", position " + t.position);
		foreach (Component c in t.GetComponents<Component>())
			Console.WriteLine("  " + State(c));
	}

	// A component's public state: its own ToString where it has one, else its public fields.
	static string State(Component c)
	{
		Type type = c.GetType();
		// Only a ToString declared on the component's own class counts; one inherited from a base
		// class falls through to the field list.
		if (type.GetMethod("ToString", Type.EmptyTypes).DeclaringType == type) return c.ToString();
		var parts = new List<string>();
		// Walks up the class chain and stops at the engine base types; DeclaredOnly lists each
		// field once, at the class that declares it.
		for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
				parts.Add(f.Name + " " + Text(f.GetValue(f.IsStatic ? null : c)));
		if (c is Behaviour b && !b.enabled) parts.Add("disabled");
		return type.Name + " " + string.Join(", ", parts);
	}

	static string Text(object value)
	{
		// A destroyed engine object tests false and prints as null.
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		if (value is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
