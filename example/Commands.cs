// The console described in README.md: one command a line, given to the engine stand-in.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads one console line at a time: the first word picks an action, the remaining words are its
/// arguments, and objects are found by name through Engine.Objects.
/// </summary>
public static class Commands
{
	/// <summary>
	/// NonPublic and FlattenHierarchy let get and set reach private fields and static members
	/// declared on base classes.
	/// </summary>
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Run(string line)
	{
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		// A missing word (index out of range), a parse failure or an unknown object all land in
		// the catch below, which prints "error: …" and still returns true, so one bad line never
		// ends the session.
		try
		{
			switch (a[0])
			{
				case "load": Engine.Load(a[1]); break;
				case "wait": Engine.Run(F(a[1])); break;
				case "click": Find(a[1]).GetComponent<tk2dUIItem>().SimulateClick(); break;
				case "press": Find(a[1]).GetComponent<tk2dButton>().Press(); break;
				case "release": Find(a[1]).GetComponent<tk2dButton>().Release(); break;
				// Key names ignore case, so "space" and "Space" give the same KeyCode.
				case "key": Input.SetKeyUp(Enum.Parse<KeyCode>(a[1], true)); break;
				case "axis": Input.SetAxis(a[1], F(a[2])); break;
				// "down" passes true and "up" passes false; any other word, as in "mouse move 10
				// 20", passes null with the position (10, 20, 0).
				case "mouse": Input.SetMouse(a[1] == "down" ? true : a[1] == "up" ? false : (bool?)null, new Vector3(F(a[2]), F(a[3]), 0)); break;
				case "touch": Input.SetTouch(int.Parse(a[1]), Enum.Parse<TouchPhase>(a[2], true), new Vector2(F(a[3]), F(a[4]))); break;
				case "move":
					var t = Find(a[1]).transform;
					t.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
					// An optional sixth word sets only the rotation about y; x and z rotation
					// become 0.
					if (a.Length > 5) t.eulerAngles = new Vector3(0, F(a[5]), 0);
					break;
				case "send": Find(a[1]).SendMessage(a[2]); break;
				case "get": Get(a); break;
				case "set": Set(a); break;
				case "quit": return false;
				default: Engine.Print("unknown command: " + a[0]); break;
			}
		}
		catch (Exception e) { Engine.Print("error: " + e.Message); }
		return true;
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>An object by name or by a path Parent/Child; inactive ones too.</summary>
	public static GameObject Find(string path)
	{
		var names = path.Split('/');
		// The last name is matched first and then checked against the parents, so "Car/Body" finds
		// a Body whose parent is Car at any depth; the first match in Engine.Objects order wins.
		var found = Engine.Objects.FirstOrDefault(g => Matches(g.transform, names, names.Length - 1));
		if (found is null) throw new ArgumentException("no object " + path);
		return found;
	}

	static bool Matches(Transform t, string[] names, int i)
	{
		// The recursion stops at names[0], so a path need not start at a root; running out of
		// parents first fails the match.
		return !(t is null) && t.name == names[i] && (i == 0 || Matches(t.parent, names, i - 1));
	}

	// "<Component>.<member>" of an object, or "<Class>.<member>" when no object is named.
	static (object target, MemberInfo member) Member(string obj, string spec)
	{
		// With no dot, dot is -1 and Substring throws, which Run reports as an error.
		int dot = spec.LastIndexOf('.');
		string owner = spec.Substring(0, dot), name = spec.Substring(dot + 1);
		object target = null;
		Type type;
		if (obj != null)
		{
			// Only the short class name is compared, and the first component with that name is
			// used.
			target = Find(obj).GetComponents().FirstOrDefault(c => c.GetType().Name == owner);
			if (target == null) throw new ArgumentException(obj + " has no " + owner);
			type = target.GetType();
		}
		else type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes()).First(x => x.Name == owner);
		// Methods and other member kinds are skipped; the first field or property with the name is
		// taken.
		var member = type.GetMember(name, Members).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
		if (member == null) throw new ArgumentException(owner + " has no " + name);
		return (target, member);
	}

	static void Get(string[] a)
	{
		// "get Car" prints the transform, "get Car Car.maxMoto" reads a component, and "get
		// GameData.isWin" reads a static member.
		if (a.Length == 2 && !a[1].Contains('.'))
		{
			var t = Find(a[1]).transform;
			Engine.Print(a[1] + " active=" + t.gameObject.activeSelf + " position=" + t.position + " eulerAngles=" + t.eulerAngles + " localScale=" + t.localScale);
			return;
		}
		string spec = a[a.Length - 1];
		var (target, member) = Member(a.Length > 2 ? a[1] : null, spec);
		object value = member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target);
		Engine.Print(spec + " = " + Format(value));
	}

	static void Set(string[] a)
	{
		// The value is the last word and the member the one before it; with four words a[1] names
		// the object, as in "set Car Car.maxMoto 80".
		var (target, member) = Member(a.Length > 3 ? a[1] : null, a[a.Length - 2]);
		Type type = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
		string text = a[a.Length - 1];
		// Enums are parsed by name ignoring case; other types go through Convert, so "false"
		// becomes a bool.
		object value = type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		if (member is FieldInfo field) field.SetValue(target, value);
		else ((PropertyInfo)member).SetValue(target, value);
	}

	static string Format(object value)
	{
		if (value is null) return "null";
		// Numbers print with the invariant culture; enums fall through to ToString, which gives
		// their name.
		if (value is IFormattable n && !(value is Enum)) return n.ToString(null, CultureInfo.InvariantCulture);
		// Collections other than strings print as "[a, b]", each element formatted again, so
		// nested arrays give nested brackets.
		if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return value.ToString();
	}
}
