// Stand-in for Unity's Resources: loads the game's views (src/Resources/<path>.prefab, a text file,
// one object a line: `<path> [Component ...] [#Tag] [*N]`) as templates outside the scene, TextAssets
// from <path>.txt, and blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		/// <summary>
		/// Reads files from a Resources folder beside the running program, where Unity reads the
		/// assets packed from the project's Resources folders.
		/// </summary>
		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static void ClearCache() { cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		static Object Load(string path, Type type)
		{
			string key = type.FullName + ":" + path;
			if (cache.TryGetValue(key, out Object cached)) return cached;
			Object loaded;
			string file = Path.Combine(Folder, path);
			string name = Path.GetFileName(path);
			if (type == typeof(TextAsset))
				loaded = File.Exists(file + ".txt") ? new TextAsset(File.ReadAllText(file + ".txt")) { name = name } : null;
			else if (type == typeof(Object) && File.Exists(file + ".prefab"))
				loaded = BuildPrefab(name, File.ReadAllLines(file + ".prefab"));
			else if (type == typeof(Object))
			{
				// Missing model: an empty object carrying an Animator.
				GameObject blank = new GameObject(name, false);
				// Unity's Resources.Load returns null for a path it cannot find, but this stub
				// returns this blank object instead.
				blank.AddComponent(typeof(Animator));
				loaded = blank;
			}
			else
				loaded = BlankAsset(type, name);
			cache[key] = loaded;
			return loaded;
		}

		static Object BlankAsset(Type type, string name)
		{
			// A missing asset of any other type also comes back as a new blank instance here,
			// where Unity would return null.
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		internal static GameObject BuildPrefab(string name, string[] lines)
		{
			Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
			GameObject root = new GameObject(name, false);
			objects["."] = root;
			foreach (string raw in lines)
			{
				string[] tokens = raw.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (tokens.Length == 0 || tokens[0].StartsWith("//")) continue;
				GameObject go = Node(objects, tokens[0]);
				for (int i = 1; i < tokens.Length; i++)
				{
					string token = tokens[i];
					if (token.StartsWith("#")) go.tag = token.Substring(1);
					else if (token.StartsWith("*"))
						for (int n = 1; n <= int.Parse(token.Substring(1)); n++) new GameObject(n.ToString(), false).transform.parent = go.transform;
					else go.AddComponent(FindType(token));
				}
			}
			Bind(root);
			return root;
		}

		static GameObject Node(Dictionary<string, GameObject> objects, string path)
		{
			if (objects.TryGetValue(path, out GameObject found)) return found;
			int slash = path.LastIndexOf('/');
			GameObject parent = slash < 0 ? objects["."] : Node(objects, path.Substring(0, slash));
			GameObject go = new GameObject(path.Substring(slash + 1), parent.inScene);
			go.transform.parent = parent.transform;
			objects[path] = go;
			return go;
		}

		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in assembly.GetTypes())
					if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) found = t;
			return types[name] = found ?? throw new Exception("No component type " + name);
		}

		static void Collect(GameObject go, Dictionary<string, GameObject> named)
		{
			if (!named.ContainsKey(go.name)) named[go.name] = go;
			foreach (Transform child in go.transform.children) Collect(child.gameObject, named);
		}

		/// <summary>
		/// Binds each still-null public field of the game's components under root: to the object of
		/// the field's name (its GameObject, or its component of the field's type, added if missing),
		/// an array to that object's children, anything else to a new blank child or a blank asset (an
		/// array of assets to one blank asset).
		/// </summary>
		internal static void Bind(GameObject root)
		{
			Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
			Collect(root, named);
			Queue<Component> queue = new Queue<Component>();
			foreach (Component c in root.transform.GetComponentsInTree()) queue.Enqueue(c);
			while (queue.Count > 0)
			{
				Component c = queue.Dequeue();
				if (c.GetType().Assembly == typeof(Resources).Assembly) continue;
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (f.GetValue(c) != null || f.IsInitOnly) continue;
					Type t = f.FieldType;
					named.TryGetValue(f.Name, out GameObject match);
					if (t.IsArray && match != null && (t.GetElementType() == typeof(GameObject) || typeof(Component).IsAssignableFrom(t.GetElementType())))
					{
						Array items = Array.CreateInstance(t.GetElementType(), match.transform.childCount);
						for (int i = 0; i < items.Length; i++) items.SetValue(Part(match.transform.GetChild(i).gameObject, t.GetElementType(), queue), i);
						f.SetValue(c, items);
					}
					else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
					{
						if (match == null)
						{
							match = new GameObject(f.Name, c.gameObject.inScene);
							match.transform.parent = c.transform;
							named[f.Name] = match;
						}
						f.SetValue(c, Part(match, t, queue));
					}
					else if (typeof(Object).IsAssignableFrom(t))
						f.SetValue(c, BlankAsset(t, f.Name));
					else if (t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType()) && t.GetElementType() != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t.GetElementType()))
					{
						// Missing art: an array of assets gets one blank asset.
						Array items = Array.CreateInstance(t.GetElementType(), 1);
						items.SetValue(BlankAsset(t.GetElementType(), f.Name), 0);
						f.SetValue(c, items);
					}
				}
			}
		}

		static object Part(GameObject go, Type type, Queue<Component> queue)
		{
			if (type == typeof(GameObject)) return go;
			Component part = go.GetComponent(type);
			if (part == null) { part = go.AddComponent(type); queue.Enqueue(part); }
			return part;
		}

		static IEnumerable<Component> GetComponentsInTree(this Transform t)
		{
			foreach (Component c in t.gameObject.components) yield return c;
			foreach (Transform child in t.children) foreach (Component c in child.GetComponentsInTree()) yield return c;
		}
	}
}
