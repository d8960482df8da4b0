using UnityEngine;

/// <summary>
/// Loops the game's music by name; one copy is kept across scenes.
/// </summary>
public class EMusic : MonoBehaviour {

	public static EMusic Instance;

	public AudioClip[] musics;

	AudioSource source;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			source = GetComponent<AudioSource>();
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Music that already plays goes on.
	/// </summary>
	public void PlayMusic(string name)
	{
		foreach (AudioClip music in musics)
		{
			if (music.name == name && !(source.clip == music && source.isPlaying))
			{
				source.clip = music;
				source.loop = true;
				source.Play();
			}
		}
	}

	public void StopAllMusic()
	{
		source.Stop();
	}
}
