// The host's line language: builds scenes, runs frames, feeds input and prints what is on screen, all by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each command works on the engine's live objects through reflection, so scene files and scripts
/// can reach private fields and methods of game classes by name; Execute turns any failure into one
/// line starting with "!" and goes on to the next line.
/// </summary>
public static class Host
{
	/// <summary>
	/// Only members declared on the type itself, of any access, instance or static; Member, Call
	/// and Defaults walk the base classes themselves to see inherited ones.
	/// </summary>
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
	/// <summary>
	/// Filled only while a scene file runs, with the objects that existed before it, so Find does
	/// not resolve the scene's root names to them; when null, the check in Find lets every object
	/// through.
	/// </summary>
	static HashSet<GameObject> _kept;
	/// <summary>
	/// Game assembly first, so a game class wins over an engine type of the same short name; Create
	/// also takes element 0 as the game's assembly.
	/// </summary>
	static readonly Assembly[] _assemblies = { Assembly.Load("Assembly-CSharp"), typeof(Object).Assembly };

	public static void RegisterScenes(string __folder)
	{
		// A missing folder registers no scene; each file's name without ".scene" is its key, and
		// its lines run only when that entry is invoked.
		if (Directory.Exists(__folder))
			foreach (string file in Directory.GetFiles(__folder, "*.scene"))
				Engine.scenes[Path.GetFileNameWithoutExtension(file)] = () =>
				{
					// A scene's lines see only its own objects, not those kept from the level before.
					_kept = new HashSet<GameObject>(Engine.objects);
					foreach (string line in File.ReadAllLines(file)) Execute(line);
					// Cleared afterwards so that lines run later can name the kept objects again.
					_kept = null;
				};
	}

	public static void Execute(string __line)
	{
		string line = __line.Trim();
		// After trimming, blank lines and lines starting with '#' are comments.
		if (line == "" || line.StartsWith("#"))
			return;
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// rest is the line after its first two words, for values of several words: "position Ball
		// 1 2 0" gives w[1] "Ball" and rest "1 2 0".
		string rest = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(2) ?? "";
		try
		{
			// A missing word makes w[n] throw IndexOutOfRangeException, which the catch reports as
			// a missing argument.
			switch (w[0])
			{
				case "object":
					// Creates any missing object along the path, then adds each named component;
					// Transform is skipped because every GameObject is built with one, and
					// Defaults fills null serialized fields as Unity would.
					GameObject go = Find(w[1], true);
					foreach (string name in w.Skip(2))
					{
						Type t = FindType(name);
						if (t != typeof(Transform))
							Defaults(go.AddComponent(t), 0);
					}
					break;
				case "tag": Find(w[1]).tag = w[2]; break;
				case "active": Find(w[1]).SetActive(bool.Parse(w[2])); break;
				// Any field names after PATH.Component are dropped, so only the component's own
				// enabled is set.
				case "enabled": Assign(Target(w[1], out _), new[] { "enabled" }, 0, w[2]); break;
				// The three numbers go to Vector3's constructor through Parse, so "position Ball 1
				// 2 0" gives a local position of (1, 2, 0).
				case "position": Assign(Find(w[1]).transform, new[] { "localPosition" }, 0, rest); break;
				case "set":
					object target = Target(w[1], out string[] fields);
					Assign(target, fields, 0, rest);
					break;
				case "load": Application.LoadLevel(w[1]); break;
				// Each input command feeds one change, then steps the engine once so the game sees
				// it; key names parse without regard to case.
				case "key": Input.PressKey((KeyCode)Parse(typeof(KeyCode), w[1])); Engine.Step(); break;
				case "touch": Input.BeginTouch(Number(w[1]), Number(w[2])); Engine.Step(); break;
				case "move": Input.MoveTouch(Number(w[1]), Number(w[2])); Engine.Step(); break;
				case "release": Input.EndTouch(); Engine.Step(); break;
				case "wait": Engine.Run(Number(w[1])); break;
				case "call": Call(w[1], w.Skip(2).ToArray()); break;
				case "screen":
					// The roots are copied first, so game methods that Print invokes can add
					// objects without breaking the enumeration.
					foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null).ToList())
						Print(root, 0);
					Console.WriteLine("GUI:");
					foreach (string drawn in GUI.drawn)
						Console.WriteLine("  " + drawn);
					break;
				case "prefs":
					// PlayerPrefs lists nothing in Unity: the stand-in's own table.
					foreach (DictionaryEntry e in (IDictionary)typeof(PlayerPrefs).GetProperty("prefs", All).GetValue(null))
						Console.WriteLine(e.Key + " = " + Show(e.Value));
					break;
				// Accepted here so it is no error; Program stops reading when it sees it.
				case "quit": break;
				default: throw new Exception("unknown command " + w[0]);
			}
		}
		catch (Exception e)
		{
			// Exceptions thrown inside a reflected call arrive wrapped in
			// TargetInvocationException, so the inner one is shown with its type name; any other
			// IndexOutOfRangeException counts as a missing argument.
			Exception inner = e is TargetInvocationException ? e.InnerException : e;
			Console.WriteLine("! " + (inner != e ? inner.GetType().Name + ": " + inner.Message : e is IndexOutOfRangeException ? "missing argument in: " + line : e.Message));
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any system locale.
	/// </summary>
	static float Number(string __text) => float.Parse(__text, CultureInfo.InvariantCulture);

	/// <summary>
	/// The first type whose short or full name matches wins; every lookup scans all types again.
	/// </summary>
	static Type FindType(string __name)
	{
		foreach (Assembly a in _assemblies)
			foreach (Type t in a.GetTypes())
				if (t.Name == __name || t.FullName == __name)
					return t;
		throw new Exception("no type " + __name);
	}

	/// <summary>
	/// The first segment picks a root by name, each later one the first child of that name in child
	/// order; with __create, missing segments are made as children, so "UI/Score" with neither
	/// existing makes root "UI" and its child "Score".
	/// </summary>
	static GameObject Find(string __path, bool __create = false)
	{
		GameObject go = null;
		foreach (string name in __path.Split('/'))
		{
			GameObject next = null;
			if (go == null)
				next = Engine.objects.FirstOrDefault(o => o.transform.parent == null && o.name == name && _kept?.Contains(o) != true);
			else
				for (int i = 0; i < go.transform.childCount && next == null; i++)
					if (go.transform.GetChild(i).name == name)
						next = go.transform.GetChild(i).gameObject;
			if (next == null && __create)
			{
				next = new GameObject(name);
				if (go != null)
					next.transform.parent = go.transform;
			}
			go = next ?? throw new Exception("no object " + __path);
		}
		return go;
	}

	// PATH.Component.field... -> the component; __fields gets the rest.
	static Component Target(string __spec, out string[] __fields)
	{
		// "Ball.Rigidbody.velocity.x" gives object "Ball", component type "Rigidbody" and fields
		// velocity, x; so object paths given here cannot contain dots.
		string[] parts = __spec.Split('.');
		if (parts.Length < 2)
			throw new Exception("expected PATH.Component in " + __spec);
		GameObject go = Find(parts[0]);
		Type t = FindType(parts[1]);
		__fields = parts.Skip(2).ToArray();
		return (t == typeof(Transform) ? go.transform : go.GetComponent(t)) ?? throw new Exception("no " + parts[1] + " on " + parts[0]);
	}

	static MemberInfo Member(Type __type, string __name)
	{
		List<MemberInfo> found = new List<MemberInfo>();
		for (Type t = __type; t != null; t = t.BaseType)
			found.AddRange(t.GetMember(__name, All));
		// Of everything found, most derived first, a field wins over a property, and indexers are
		// left out.
		return found.OfType<FieldInfo>().FirstOrDefault() ?? (MemberInfo)found.OfType<PropertyInfo>().FirstOrDefault(p => p.GetIndexParameters().Length == 0)
			?? throw new Exception("no field " + __name + " in " + __type.Name);
	}

	static Type TypeOf(MemberInfo __m) => __m is FieldInfo f ? f.FieldType : ((PropertyInfo)__m).PropertyType;
	static object Get(MemberInfo __m, object __o) => __m is FieldInfo f ? f.GetValue(__o) : ((PropertyInfo)__m).GetValue(__o);

	static void Put(MemberInfo __m, object __o, object __value)
	{
		if (__m is FieldInfo f)
			f.SetValue(__o, __value);
		else
			((PropertyInfo)__m).SetValue(__o, __value);
	}

	// Sets __fields[__i..] of __o to __value: a field, a nested serializable object, or element N of an array (grown as needed).
	static void Assign(object __o, string[] __fields, int __i, string __value)
	{
		if (__fields.Length == 0)
			throw new Exception("no field given");
		MemberInfo m = Member(__o.GetType(), __fields[__i]);
		Type t = TypeOf(m);
		// Each call resolves one name; at the last one the text is parsed to the member's type and
		// stored.
		if (__i == __fields.Length - 1)
		{
			Put(m, __o, Parse(t, __value));
			return;
		}
		// For a struct member Get returns a boxed copy, which the nested Assign changes and Put
		// writes back; "velocity.x" sets x on the copy, then stores the whole Vector3.
		object v = Get(m, __o);
		// A numeric next name indexes the array: "items.3" on a one-element array grows it to
		// four, fills slots 1 to 3 with Create(e, 1), which stays null for types it cannot build,
		// and then sets slot 3.
		if (t.IsArray && int.TryParse(__fields[__i + 1], out int n))
		{
			Type e = t.GetElementType();
			Array a = (Array)v ?? Array.CreateInstance(e, 0);
			if (a.Length <= n)
			{
				Array grown = Array.CreateInstance(e, n + 1);
				Array.Copy(a, grown, a.Length);
				for (int i = a.Length; i <= n; i++)
					grown.SetValue(Create(e, 1), i);
				a = grown;
			}
			if (__i + 2 == __fields.Length)
				a.SetValue(Parse(e, __value), n);
			else
			{
				// Going deeper needs a built element; a slot Create left null stops here.
				object element = a.GetValue(n) ?? throw new Exception(__fields[__i] + "." + n + " is null");
				Assign(element, __fields, __i + 2, __value);
				// Written back because a struct element comes out of GetValue as a copy.
				a.SetValue(element, n);
			}
			// Stored every time, since the array may be a new, grown one.
			Put(m, __o, a);
			return;
		}
		// A null member along the way gets a fresh instance when Create can build one.
		v ??= Create(t, 1) ?? throw new Exception(__fields[__i] + " is null");
		Assign(v, __fields, __i + 1, __value);
		Put(m, __o, v);
	}

	// Unity's serialisation defaults for null public / [SerializeField] fields of game classes.
	static object Defaults(object __o, int __depth)
	{
		// Walks the game class and its bases until the engine's own classes, so engine fields keep
		// their values; strings become "", arrays empty, and other types come from Create, which
		// may leave them null.
		for (Type t = __o.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(All))
				if (!f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(__o) == null)
					f.SetValue(__o, f.FieldType == typeof(string) ? "" : f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Create(f.FieldType, __depth));
		return __o;
	}

	// What Unity never leaves null: a List<>, an AnimationCurve, an instance of a [Serializable] game class.
	static object Create(Type __t, int __depth)
	{
		bool serializable = __t.Assembly == _assemblies[0] && __t.IsDefined(typeof(SerializableAttribute), false) && __t.IsClass && !__t.IsAbstract
			&& !typeof(Object).IsAssignableFrom(__t) && !typeof(Delegate).IsAssignableFrom(__t) && __t.GetConstructor(Type.EmptyTypes) != null;
		// The depth limit bounds classes that hold their own type: from the object command,
		// Defaults starts at 0, each level adds one, so eight nested instances are made and the
		// innermost field stays null.
		if (__depth > 7 || !(serializable || __t == typeof(AnimationCurve) || __t.IsGenericType && __t.GetGenericTypeDefinition() == typeof(List<>)))
			return null;
		return Defaults(Activator.CreateInstance(__t), __depth + 1);
	}

	static object Parse(Type __t, string __v)
	{
		// The order matters: "null" clears any reference type, string and object take the text as
		// is, enums parse without regard to case, and primitives use invariant culture.
		if (__v == "null" && !__t.IsValueType)
			return null;
		if (__t == typeof(string) || __t == typeof(object))
			return __v;
		if (__t.IsEnum)
			return Enum.Parse(__t, __v, true);
		if (__t.IsPrimitive)
			return Convert.ChangeType(__v, __t, CultureInfo.InvariantCulture);
		string[] words = __v.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		bool list = __t.IsGenericType && __t.GetGenericTypeDefinition() == typeof(List<>);
		// One element per word, so "1 2 3" into int[] gives three elements and no element can
		// contain a space.
		if (__t.IsArray || list)
		{
			Type e = list ? __t.GetGenericArguments()[0] : __t.GetElementType();
			IList items = list ? (IList)Activator.CreateInstance(__t) : Array.CreateInstance(e, words.Length);
			for (int i = 0; i < words.Length; i++)
				if (list)
					items.Add(Parse(e, words[i]));
				else
					items[i] = Parse(e, words[i]);
			return items;
		}
		if (__t.IsValueType)
			return Activator.CreateInstance(__t, words.Select(s => (object)Number(s)).ToArray());
		if (__t == typeof(Material))
			return new Material(__v);
		if (__t == typeof(AudioClip))
			return new AudioClip(__v);
		if (__t == typeof(TextAsset))
			return new TextAsset(__v);
		// Any texture type gets a new 1x1 Texture2D whatever the text says.
		if (typeof(Texture).IsAssignableFrom(__t))
			return new Texture2D(1, 1);
		// Anything else is an object path, giving the GameObject, its Transform or a component on
		// it.
		GameObject go = Find(__v);
		if (__t == typeof(GameObject))
			return go;
		if (__t == typeof(Transform))
			return go.transform;
		if (typeof(Component).IsAssignableFrom(__t))
			return go.GetComponent(__t) ?? throw new Exception("no " + __t.Name + " on " + __v);
		throw new Exception("cannot set a " + __t.Name);
	}

	// A button press: a static method of the type, else the method of its first live component.
	static void Call(string __spec, string[] __args)
	{
		// The last dot splits, so "Game.Menu.Open" is type "Game.Menu" and method "Open".
		int dot = __spec.LastIndexOf('.');
		if (dot < 0)
			throw new Exception("expected Type.Method");
		Type type = FindType(__spec.Substring(0, dot));
		string name = __spec.Substring(dot + 1);
		List<MethodInfo> methods = new List<MethodInfo>();
		for (Type t = type; t != null; t = t.BaseType)
			methods.AddRange(t.GetMember(name, All).OfType<MethodInfo>().Where(m => m.GetParameters().Length == __args.Length && !m.IsGenericMethodDefinition));
		// Only the argument count is matched, so among overloads of equal count the first static
		// one, else the most derived found, is called.
		MethodInfo method = methods.FirstOrDefault(m => m.IsStatic) ?? methods.FirstOrDefault()
			?? throw new Exception("no method " + __spec + " with " + __args.Length + " arguments");
		// A game singleton that is no component answers through its static instance.
		object target = method.IsStatic ? null : typeof(Object).IsAssignableFrom(type) ? Object.FindObjectOfType(type)
			: type.GetProperty("instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)?.GetValue(null);
		if (target == null && !method.IsStatic)
			throw new Exception("no live " + type.Name);
		ParameterInfo[] p = method.GetParameters();
		// A by-ref parameter is parsed from its element type; after Invoke the args array holds
		// the values written back, printed as "name = value".
		object[] args = __args.Select((a, i) => Parse(p[i].ParameterType.IsByRef ? p[i].ParameterType.GetElementType() : p[i].ParameterType, a)).ToArray();
		object result = method.Invoke(target, args);
		for (int i = 0; i < p.Length; i++)
			if (p[i].ParameterType.IsByRef)
				Console.WriteLine(p[i].Name + " = " + Show(args[i]));
		// A routine returned to a MonoBehaviour runs as a coroutine on it instead of being
		// printed.
		if (result is IEnumerator routine && target is MonoBehaviour behaviour)
			behaviour.StartCoroutine(routine);
		else if (method.ReturnType != typeof(void))
			Console.WriteLine(Show(result));
	}

	/// <summary>
	/// Bools print in lower case, unlike Convert's "True", and numbers in invariant culture.
	/// </summary>
	static string Show(object __o) => __o is bool b ? (b ? "true" : "false") : __o == null ? "null" : Convert.ToString(__o, CultureInfo.InvariantCulture);

	static void Print(GameObject __go, int __depth)
	{
		// An object that is not active itself is left out with all its children.
		if (!__go.activeSelf)
			return;
		List<string> parts = new List<string>();
		foreach (Component c in __go.GetComponents<Component>())
		{
			Type t = c.GetType();
			if (c is Transform)
				continue;
			string part = t.Name;
			// Only a public text or Text member of type string is shown, quoted.
			MemberInfo text = (MemberInfo)t.GetProperty("text") ?? t.GetProperty("Text") ?? (MemberInfo)t.GetField("text") ?? t.GetField("Text");
			if (text != null && TypeOf(text) == typeof(string))
				part += " \"" + Get(text, c) + "\"";
			if (c is Renderer r)
				part += r.enabled ? " on" : " off";
			else if (c is AudioSource a && a.clip != null)
				part += " \"" + a.clip.name + "\"" + (a.isPlaying ? " playing" : "");
			else if (c is Behaviour b && !b.enabled)
				part += " disabled";
			MethodInfo active = t.GetMethod("Active", Type.EmptyTypes);
			PropertyInfo state = t.GetProperty("HideState");
			// Only types that have both an Active() method and a HideState property add these
			// values.
			if (active != null && state != null)
				part += " active=" + Show(active.Invoke(c, null)) + " state=" + Show(state.GetValue(c));
			parts.Add(part);
		}
		Vector3 at = __go.transform.localPosition;
		// Children are indented two spaces per level, and the position is shown only when it is
		// not exactly zero.
		Console.WriteLine(new string(' ', 2 * __depth) + __go.name + (at.Equals(Vector3.zero) ? "" : " at " + at) + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
		for (int i = 0; i < __go.transform.childCount; i++)
			Print(__go.transform.GetChild(i).gameObject, __depth + 1);
	}
}
