using UnityEngine;

/// <summary>
/// Plays the game's sounds by name: the clip "Sounds/" + name through this object's AudioSource.
/// The game state builds it once, so it is kept across scene loads.
/// </summary>
public class scrSoundHandler : MonoBehaviour {
	private AudioSource source;

	void Awake () {
		source = GetComponent<AudioSource>();
		DontDestroyOnLoad(gameObject);
	}

	public void PlaySound(string soundName) {
		source.clip = Resources.Load<AudioClip>("Sounds/" + soundName);
		source.Play();
	}
}
