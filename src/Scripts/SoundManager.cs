/*
 * Plays named clips from its list, each on an AudioSource of its own object.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	public AudioClip[] clips;

	protected void Awake() {
		instance = this;
	}

	public void PlaySound(string __name) {
		// The first clip with the name is played; an unknown name only logs a warning.
		foreach (AudioClip __clip in clips) {
			if (__clip.name == __name) {
				AudioSource __source = Source(__clip);
				__source.clip = __clip;
				__source.Play();
				return;
			}
		}
		Debug.LogWarning("No sound named " + __name);
	}

	// The clip's own source, else an idle one, else a new one: sounds started together play together
	private AudioSource Source(AudioClip __clip) {
		AudioSource __idle = null;
		foreach (AudioSource __source in gameObject.GetComponents<AudioSource>()) {
			// A clip's own source is restarted, so replaying a sound cuts off its earlier play.
			if (__source.clip == __clip) return __source;
			if (__idle == null && !__source.isPlaying) __idle = __source;
		}
		// When all sources are busy, a new one is added, so the source count only grows.
		return __idle != null ? __idle : gameObject.AddComponent<AudioSource>();
	}
}
