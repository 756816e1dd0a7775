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
				AudioSource __source = GetComponent<AudioSource>();
				__source.clip = __clip;
				__source.Play();
				return;
			}
		}
		Debug.LogWarning("No sound named " + __name);
	}
}
