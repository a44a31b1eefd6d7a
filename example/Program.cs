// The start: a console host that does the engine's part for the game's scripts. It builds the scenes'
// objects (Scenes.cs), runs frames and turns typed lines into the clicks, touches and keys of a player.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Runs the first frame, then hands each console line to Run until input ends or a frame sets
	/// PlayerLoop.quit; a failing line is reported inside Run and does not stop the loop.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	// Loads scene 0: its objects are built at the end of this first frame.
	public static void Start()
	{
		// The callback must be in place before the first frame runs, because the objects of the
		// level that LoadLevel asks for are built through it.
		PlayerLoop.sceneBuilder = Scenes.Build;
		Application.LoadLevel(0);
		PlayerLoop.Frame();
	}

	public static void Run(string line)
	{
		// Runs of spaces count as one separator, so "  send  A  B" gives three words, and a blank
		// line gives none, which the switch treats as "" and ignores.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
			case "": break;
			// The optional fourth word is typed by Arg; any words after it are ignored.
			case "send": Active(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null); break;
			// The phase name is matched without regard to case, so "touch 600 100 began" works; an
			// unknown name throws, and only its message is printed.
			case "touch": Touch(new Vector2(Number(w[1]), Number(w[2])), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true)); break;
			case "mouse":
				Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
				// Only "down" sets held and down, and any other word clears both; "mouse 10 20 up"
				// leaves held=false, down=false, up=true.
				Input.mouseHeld = Input.mouseDown = w[3] == "down";
				Input.mouseUp = w[3] == "up";
				break;
			// Unlike the touch phase, the key name must match its case exactly.
			case "key": Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
			// Only the x tilt is typed; y and z are always set to 0.
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
			case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1]); break;
			// Uses Named, so inactive objects can be moved too.
			case "move": Named(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
			case "frames":
				// A count of 0 or less runs no frame, and the loop stops early once a frame sets
				// quit.
				for (int i = int.Parse(w[1]); i > 0 && !PlayerLoop.quit; i--)
					PlayerLoop.Frame();
				break;
			case "show": Show(Named(w[1])); break;
			case "manager": Console.WriteLine("GameManager: " + Fields(GameManager.Instance)); break;
			case "pref": Console.WriteLine(w[1] + " = " + PlayerPrefs.GetInt(w[1])); break;
			default: Console.WriteLine("unknown command " + w[0] + ": send, touch, mouse, key, tilt, platform, move, frames, show, manager, pref"); break;
			}
		}
		catch (Exception e)
		{
			// A short line such as "send Player" reads past the end of w, so the whole line is
			// echoed; every other failure, such as a bad number or an unknown name, prints only
			// its message.
			Console.WriteLine(e is IndexOutOfRangeException ? "missing words in: " + line : e.Message);
		}
	}

	static void Touch(Vector2 position, TouchPhase phase)
	{
		Touch t = new Touch { position = position, phase = phase };
		// Only one finger is modelled: the first touch is added, and each later one replaces it.
		if (Input.touches.Count == 0)
			Input.touches.Add(t);
		else
			Input.touches[0] = t;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// The order matters: "3" becomes an int before the float parse can take it, "3.5" a float,
	/// "true" or "False" a bool, and anything else stays a string.
	/// </summary>
	static object Arg(string s)
	{
		int i;
		float f;
		bool b;
		if (int.TryParse(s, out i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		if (bool.TryParse(s, out b))
			return b;
		return s;
	}

	/// <summary>
	/// Unlike Named, this goes through GameObject.Find, which returns only active objects.
	/// </summary>
	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	// Any object of the scene, whether active or not.
	public static GameObject Named(string name)
	{
		// When two objects share a name, the first in PlayerLoop.objects wins.
		GameObject go = PlayerLoop.objects.FirstOrDefault(o => o.name == name);
		if (go == null)
			throw new ArgumentException("no object named " + name);
		return go;
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeSelf ? " active" : " inactive"));
		foreach (Component c in go.GetComponents<Component>())
			Console.WriteLine("  " + c.GetType().Name + ": " + Fields(c));
	}

	// Public fields and properties of plain types.
	static string Fields(object o)
	{
		// Members declared on Component or UnityEngine.Object and indexed properties are skipped,
		// and null values are dropped; a value type is shown only if it declares its own ToString,
		// so a struct that would print just its type name is left out.
		return string.Join(", ", o.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
			.Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object) && (m is FieldInfo || m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0))
			.Select(m => new { m.Name, Value = m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o) })
			.Where(m => m.Value != null && (m.Value is string || m.Value is UnityEngine.Object || m.Value.GetType().IsValueType && m.Value.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(ValueType)))
			.Select(m => m.Name + "=" + m.Value));
	}
}
