// Small working replacement for the music library the scripts use (written from its callers): it
// keeps the current song, layer, playing state and volume exactly as the calls set them; no audio.
using UnityEngine;

public class grumbleAMP : MonoBehaviour {
	int song = -1, layer = -1;
	bool playing;
	float volume = 1f;

	public void PlaySong(int song, int layer, float fade) {
		this.song = song;
		this.layer = layer;
		playing = true;
	}

	public void StopAll(float fade) { playing = false; }

	public void CrossFadeToNewSong(int song, int layer, float time) { PlaySong(song, layer, time); }

	public void CrossFadeToNewLayer(int layer) { this.layer = layer; }

	public int getCurrentSongNumber() { return song; }
	public int getCurrentLayerNumber() { return layer; }
	public bool isPlaying() { return playing; }
	public void setGlobalVolume(float volume) { this.volume = volume; }
	public float getGlobalVolume() { return volume; }
}
