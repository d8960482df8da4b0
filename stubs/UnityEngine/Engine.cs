// Stand-in for the Unity engine (UnityEngine): the player loop, scene loading, input, time, the log,
// PlayerPrefs and Resources. Engine is the stand-in's own: the host registers its scene builders and
// runs frames through it.
namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// The host's builder for each scene name; LoadLevel runs it.
		/// </summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static bool quit;

		internal static string pendingLevel;

		/// <summary>
		/// Runs frames: Awake and Start that are due, FixedUpdate, the physics step, Update, the
		/// animator events, then a pending scene load.
		/// </summary>
		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++)
			{
				foreach (MonoBehaviour b in Components<MonoBehaviour>(false))
				{
					if (!b.awoken && b.gameObject.activeInHierarchy)
					{
						b.awoken = true;
						b.Call("Awake");
					}
				}
				foreach (MonoBehaviour b in Components<MonoBehaviour>(false))
				{
					if (b.awoken && !b.started && b.live)
					{
						b.started = true;
						b.Call("Start");
					}
				}
				Send("FixedUpdate");
				foreach (Rigidbody2D body in Components<Rigidbody2D>(false))
				{
					body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				}
				Send("Update");
				foreach (Animator animator in Components<Animator>(true))
				{
					animator.Fire();
				}
				Input.keyPressed = KeyCode.None;
				if (pendingLevel != null)
				{
					Load();
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Components<MonoBehaviour>(false))
			{
				if (b.started && b.live)
				{
					b.Call(message);
				}
			}
		}

		static void Load()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.transform.parent == null && !go.kept)
				{
					Object.Destroy(go);
				}
			}
			Application.loadedLevelName = level;
			scenes[level]();
		}

		/// <summary>
		/// Destroys every object, the kept ones too, and loads the scene afresh.
		/// </summary>
		public static void Start(string level)
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				go.kept = false;
			}
			quit = false;
			pendingLevel = level;
			Load();
		}

		internal static List<T> Components<T>(bool inactiveToo)
		{
			List<T> found = new List<T>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (inactiveToo ? !go.root.prefab : go.activeInHierarchy)
				{
					found.AddRange(go.components.OfType<T>());
				}
			}
			return found;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Debug.Log("application: quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("application: open " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 0.02f; }
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host; mousePosition in pixels, keyPressed for one frame.
		/// </summary>
		public static Vector3 mousePosition;
		public static KeyCode keyPressed;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyPressed;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>
		/// The host's: keeps the values in this file, one "key TAB value" a line.
		/// </summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('\t', 2);
					values[pair[0]] = pair[1];
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		public static void Save()
		{
			if (file != null)
			{
				File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/NAME.txt beside the build output; null where there is none.
		/// </summary>
		public static T Load<T>(string name) where T : Object
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt");
			if (typeof(T) != typeof(TextAsset) || !File.Exists(path))
			{
				return null;
			}
			TextAsset asset = new TextAsset();
			asset.name = name;
			asset.text = File.ReadAllText(path);
			return (T)(Object)asset;
		}
	}
}
