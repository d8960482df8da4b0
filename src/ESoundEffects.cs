using UnityEngine;

/// <summary>
/// Plays the game's sounds by name; one copy is kept across scenes.
/// </summary>
public class ESoundEffects : MonoBehaviour {

	public static ESoundEffects Instance;

	public AudioClip[] sounds;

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

	public void PlaySound(string name)
	{
		foreach (AudioClip sound in sounds)
		{
			if (sound.name == name)
			{
				source.PlayOneShot(sound);
			}
		}
	}
}
