using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	public AudioClip[] clips;

	protected void Awake() {
		instance = this;
	}

	public void PlaySound(string __name) {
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
		AudioSource[] __sources = gameObject.GetComponents<AudioSource>();
		return System.Array.Find(__sources, s => s.clip == __clip) ?? System.Array.Find(__sources, s => !s.isPlaying) ?? gameObject.AddComponent<AudioSource>();
	}
}
