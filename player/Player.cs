// The start: does the engine's part and no more. It loads the first scene, runs frames of
// simulated time (60 a second) and carries out the player's actions, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Reads actions from standard input until the input ends or Engine.Quit turns true; Quit is
	/// checked before each new line is read.
	/// </summary>
	static void Main()
	{
		Start(Console.Out);
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>
	/// Needs to run once before any Do. The scenes are registered before Engine.Start so that the
	/// first scene can be found.
	/// </summary>
	public static void Start(TextWriter output)
	{
		Engine.Out = output;
		Scenes.Register();
		Engine.Start();
	}

	public static void Do(string line)
	{
		// RemoveEmptyEntries lets a run of spaces count as one separator, so "wait   2" gives the
		// two words "wait" and "2".
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		Engine.Out.WriteLine("> " + line.Trim());
		// Only parse, argument, cast and index errors are caught, and each prints as "? message".
		// A line with too few words, where a[1] lies past the end, reports this way and the run
		// goes on; any other exception still stops the program.
		try
		{
			// A false from Act, for an unknown verb or a missing target, prints as a "? cannot:"
			// line.
			if (!Act(words[0], words.Skip(1).ToArray())) Engine.Out.WriteLine("? cannot: " + line.Trim());
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is IndexOutOfRangeException)
		{
			Engine.Out.WriteLine("? " + e.Message);
		}
	}

	static bool Act(string verb, string[] a)
	{
		switch (verb)
		{
			case "send": return Send(Find(a[0]), a[1], a.Skip(2).ToArray());
			// Key and touch names ignore case, so "space" works for KeyCode.Space. Each queues its
			// input and then runs exactly one frame.
			case "key": Engine.Key(Enum.Parse<KeyCode>(a[0], true)); Engine.Frame(); return true;
			case "touch": Engine.Touch(Number(a[0]), Number(a[1]), Enum.Parse<TouchPhase>(a[2], true)); Engine.Frame(); return true;
			case "hit":
			case "enter":
			case "exit":
				var (first, second) = (Find(a[0]), Find(a[1]));
				// Both objects must exist and be active in the hierarchy; otherwise nothing is
				// sent and the line reports "? cannot".
				if (first == null || second == null || !first.activeInHierarchy || !second.activeInHierarchy) return false;
				Engine.Contact(verb, first, second);
				return true;
			// The value is the rest of the line joined by single spaces, so a text with spaces can
			// be set, though runs of spaces come back as one.
			case "set": return Set(Find(a[0]), a[1], a[2], string.Join(" ", a.Skip(3)));
			case "wait": Engine.Run(Number(a[0])); return true;
			case "show": return Show(Find(string.Join(" ", a)));
			case "prefs":
				// A key for which GetString gives null is read with GetInt instead; a key never
				// saved prints "(none)".
				Engine.Out.WriteLine(a[0] + " = " + (!PlayerPrefs.HasKey(a[0]) ? "(none)" : PlayerPrefs.GetString(a[0], null) ?? PlayerPrefs.GetInt(a[0]).ToString()));
				return true;
			case "scene": return Engine.LoadNow(a[0]);
		}
		return false;
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// An object of the loaded scenes, active or not, by its path or its name; active ones first.
	static GameObject Find(string nameOrPath) => Engine.Objects
		.Where(g => g.name == nameOrPath || Path(g) == nameOrPath || Path(g).EndsWith("/" + nameOrPath))
		.OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();

	/// <summary>
	/// Joins names from the root down, as "Canvas/MenuPage/PlayBtn". Find accepts that, the bare
	/// name, or any tail after a slash such as "MenuPage/PlayBtn".
	/// </summary>
	static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

	/// <summary>
	/// SetActive is handled apart because it belongs to the GameObject, not to a component.
	/// Otherwise the first method found, on the first component that has one of that name taking at
	/// least its required and at most all its parameters, is called. For Foo(int a, bool b =
	/// false), one or two arguments fit, and a missing b gets its default. An exception inside the
	/// method prints as "[Exception]" and still counts as done.
	/// </summary>
	static bool Send(GameObject target, string method, string[] args)
	{
		if (target == null) return false;
		if (method == "SetActive") { target.SetActive(bool.Parse(args[0])); return true; }
		foreach (var script in target.GetComponents<Component>())
		{
			var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Count(p => !p.IsOptional) <= args.Length && x.GetParameters().Length >= args.Length);
			if (m == null) continue;
			var ps = m.GetParameters();
			try { m.Invoke(script, ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray()); }
			catch (TargetInvocationException e) { Engine.Out.WriteLine("[Exception] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return true;
		}
		return false;
	}

	/// <summary>
	/// Enum names are case-sensitive here, unlike in the key and touch verbs. Vector3 is read as
	/// "x,y,z", and other types go through ChangeType with invariant culture, so "true", "3" and
	/// "2.5" work for bool, int and float.
	/// </summary>
	static object Convert(string value, Type type) =>
		type == typeof(string) ? value
		: type.IsEnum ? Enum.Parse(type, value)
		: type == typeof(Vector3) ? Vector(value)
		: System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

	/// <summary>
	/// "1,2.5,0" gives (1, 2.5, 0). Fewer than three numbers throws IndexOutOfRangeException, which
	/// Do prints, and extra numbers are ignored.
	/// </summary>
	static Vector3 Vector(string value)
	{
		var n = value.Split(',').Select(Number).ToArray();
		return new Vector3(n[0], n[1], n[2]);
	}

	/// <summary>
	/// Takes the first component whose type name matches exactly, and a public field of that name
	/// wins over a public property. Returns false when the object, the component or both members
	/// are missing.
	/// </summary>
	static bool Set(GameObject target, string component, string member, string value)
	{
		var script = target?.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == component);
		if (script == null) return false;
		var type = script.GetType();
		var field = type.GetField(member);
		var property = type.GetProperty(member);
		if (field != null) field.SetValue(script, Convert(value, field.FieldType));
		else if (property != null) property.SetValue(script, Convert(value, property.PropertyType));
		return field != null || property != null;
	}

	// Whether the object is active, and the text, fill and state of the UI and the textures on it and below it.
	static bool Show(GameObject target)
	{
		if (target == null) return false;
		Engine.Out.WriteLine(Path(target) + (target.activeInHierarchy ? " active" : " inactive"));
		// The target itself comes first, and inactive children are included.
		foreach (var g in target.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject))
		{
			var parts = g.GetComponents<Component>().Select(Describe).Where(s => s != null).ToList();
			// An object with nothing to describe is left out unless it is switched off itself, so
			// a hidden empty panel still prints with "(off)".
			if (parts.Count == 0 && g.activeSelf) continue;
			Engine.Out.WriteLine("  " + Path(g).Substring(Path(target).Length).TrimStart('/') + (g.activeSelf ? "" : " (off)") + " " + string.Join(" ", parts));
		}
		Engine.Out.WriteLine("  at " + target.transform.position + " turned " + target.transform.eulerAngles);
		return true;
	}

	/// <summary>
	/// Unlisted components, and audio that is not playing, give null and are dropped by Show.
	/// </summary>
	static string Describe(Component c) => c switch
	{
		Text t => "text=\"" + t.text + "\"",
		Image i => "image" + (i.enabled ? "" : "(disabled)") + " fill=" + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + (i.sprite != null ? " sprite=" + i.sprite.texture.width + "x" + i.sprite.texture.height : ""),
		Button b => "button" + (b.enabled ? "" : "(disabled)") + (b.interactable ? "" : "(not interactable)"),
		Scrollbar s => "scroll=" + s.value.ToString("0.##", CultureInfo.InvariantCulture),
		AudioSource a => a.isPlaying ? "playing" : null,
		Renderer r => "texture=" + (r.material.mainTexture?.name ?? "none"),
		_ => null
	};
}
