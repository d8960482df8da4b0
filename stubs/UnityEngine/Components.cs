// Stand-in for the Unity engine (UnityEngine): camera, animator, renderers, text, audio and the
// animator's state behaviour. Nothing is drawn or heard: audio writes what plays to the log.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 1;

		public static Camera main
		{
			get { return Engine.Components<Camera>(false).FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// The host's: for a trigger, the animation event (a message name) at the end of its clip.
		/// </summary>
		public Dictionary<string, string> events = new Dictionary<string, string>();

		// Made on first use, so that a prefab's copies don't share it.
		HashSet<string> triggers;

		public void SetTrigger(string name)
		{
			if (triggers == null)
			{
				triggers = new HashSet<string>();
			}
			triggers.Add(name);
		}

		/// <summary>
		/// No clip plays here, so nothing reads the parameter.
		/// </summary>
		public void SetBool(string name, bool value)
		{
		}

		// Each trigger is used once; its clip's event goes to this object. An inactive object's
		// triggers are dropped.
		internal void Fire()
		{
			HashSet<string> used = triggers;
			triggers = null;
			if (used != null && live)
			{
				foreach (string trigger in used)
				{
					if (events.ContainsKey(trigger))
					{
						gameObject.SendMessage(events[trigger]);
					}
				}
			}
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class StateMachineBehaviour : Object
	{
	}

	/// <summary>
	/// A named blank placeholder for a sound.
	/// </summary>
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("audio: play " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("audio: stop");
		}

		public void PlayOneShot(AudioClip sound)
		{
			Debug.Log("audio: sound " + sound.name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color;
	}

	public class Image : Behaviour
	{
		public Color color;
	}
}
