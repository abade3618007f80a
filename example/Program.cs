// The start: a console host that plays Unity's part. It builds the main scene as Unity would load
// it, runs frames, prints what the screen shows and takes clicks from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
	/// <summary>Builds the main scene's objects; all exist before any of them wakes, as in a loaded scene.</summary>
	public static void Build()
	{
		GameObject header = Make("Header", "Header", typeof(HeaderMenuListener));
		List<GameObject> roots = new List<GameObject> {
			Make("UI", "UI", typeof(AdController)),
			Make("BGMController", "BGMController", typeof(BackgroundMusicController), typeof(AudioSource)),
			header,
			Make("Main Camera", "MainCamera", typeof(Camera), typeof(CutSceneCamera)),
			Make("UFEBridge", "Untagged", typeof(UFEBridgeScript)),
			Make("Belt", "Belt", typeof(Renderer)),
			Make("Callbacks", "Untagged", typeof(PluginCallBacksManager)),
			Make("MenuManager", "Untagged", typeof(MenuManager))
		};
		roots[3].GetComponent<CutSceneCamera>().enabled = false;
		roots[4].GetComponent<UFEBridgeScript>().HeaderMenu = header;
		// Only the header's labels are views; the music controller's menu references stay null, as in the scene.
		StandIn.BindFields(header);
		foreach (GameObject root in roots) root.SetActive(true);
	}

	static GameObject Make(string name, string tag, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.SetActive(false);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}
}

public static class Program
{
	static readonly Assembly game = typeof(MenuManager).Assembly;
	static GameObject made;
	static readonly string[] sceneParts = { "UI", "BGMController", "Main Camera", "UFEBridge", "Callbacks", "MenuManager" };

	public static void Main()
	{
		StandIn.SceneLoaders["MainMenuScene"] = MainScene.Build;
		MainScene.Build();
		StandIn.Run(0.1f);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				switch (words[0])
				{
					case "quit": PlayerPrefs.Save(); return;
					case "show": break;
					case "wait": StandIn.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
					case "win": UFE.EndBattle(1); break;
					case "lose": UFE.EndBattle(2); break;
					case "click": Click(words[1], words[2].Split(' ', 2)); break;
					case "type": TypeText(words[1], words.Length > 2 ? words[2] : string.Empty); break;
					case "add": Add(line.Trim().Substring(4).Split(';')); break;
					default: Console.WriteLine("commands: click <Component> <method> [arg], type <Component>.<field> <text>, wait <seconds>, win, lose, show, add <line>[; <line>...], quit"); continue;
				}
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
			StandIn.Frame();
			Show();
		}
		PlayerPrefs.Save();
	}

	/// <summary>Places the objects of a view (text prefab lines) in the scene, as a scene holding them would; named after its first component.</summary>
	static void Add(string[] lines)
	{
		string name = lines.SelectMany(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1)).FirstOrDefault(w => char.IsLetter(w[0])) ?? "GameObject";
		StandIn.Place(name, lines);
	}

	static Component Live(string typeName)
	{
		foreach (GameObject go in StandIn.Roots.SelectMany(Tree))
			if (go.activeInHierarchy)
				foreach (Component c in go.GetComponents<Component>())
					if (c.GetType().Name == typeName) return c;
		throw new Exception("No live " + typeName);
	}

	static void Click(string typeName, string[] rest)
	{
		Component target = Live(typeName);
		MethodInfo method = target.GetType().GetMethod(rest[0], BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null) throw new Exception(typeName + " has no method " + rest[0]);
		object[] args = method.GetParameters().Select(p => Convert(target, p.ParameterType, rest.Length > 1 ? rest[1] : string.Empty)).ToArray();
		method.Invoke(method.IsStatic ? null : target, args);
		if (made != null) UnityEngine.Object.Destroy(made);
		made = null;
	}

	/// <summary>
	/// The argument as the button would pass it: a number, a flag, a GameObject of that name, or a field
	/// of the component of the parameter's type; never free text, so no store answer can be faked.
	/// </summary>
	static object Convert(Component target, Type type, string arg)
	{
		if (type == typeof(int)) return int.Parse(arg);
		if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
		if (type == typeof(bool)) return bool.Parse(arg);
		if (type == typeof(GameObject)) return GameObject.Find(arg) ?? (made = new GameObject(arg));
		FieldInfo field = target.GetType().GetField(arg);
		if (field == null || !type.IsAssignableFrom(field.FieldType)) throw new Exception("No field " + arg + " of type " + type.Name);
		return field.GetValue(target);
	}

	static void TypeText(string target, string text)
	{
		string[] parts = target.Split('.');
		Component component = Live(parts[0]);
		object field = component.GetType().GetField(parts[1]).GetValue(component);
		if (field is InputField input) input.text = text;
		else ((Text)field).text = text;
	}

	static IEnumerable<GameObject> Tree(GameObject go)
	{
		yield return go;
		for (int i = 0; i < go.transform.childCount; i++)
			foreach (GameObject child in Tree(go.transform.GetChild(i).gameObject)) yield return child;
	}

	/// <summary>Prints each live menu (a root carrying the game's scripts) and its labels.</summary>
	public static void Show()
	{
		Console.WriteLine("---- screen ----");
		foreach (GameObject root in StandIn.Roots)
		{
			if (!root.activeInHierarchy) continue;
			List<string> scripts = Tree(root).Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>())
				.Select(c => c.GetType()).Where(t => t.Assembly == game).Select(t => t.Name).Distinct().ToList();
			if (scripts.Count == 0 || sceneParts.Contains(root.name)) continue;
			Console.WriteLine(root.name + " [" + string.Join(", ", scripts) + "]");
			foreach (GameObject go in Tree(root))
			{
				Text text = go.GetComponent<Text>();
				if (go.activeInHierarchy && text != null && text.text != string.Empty) Console.WriteLine("    " + go.name + ": " + text.text.Replace("\n", " "));
			}
		}
	}
}
