/*
 * Blinks this object's renderer on and off every half second while the component is enabled;
 * disabling stops the coroutine and re-enabling starts a fresh one.
 */
using System.Collections;
using UnityEngine;

public class KeyBlink : MonoBehaviour {
	
	private Renderer _txt;
	
	private void Awake() {
		_txt = GetComponent<Renderer>();
	}
	
	private void OnEnable() {
		StartCoroutine(Blinker());
	}
	
	private void OnDisable() {
		StopAllCoroutines();
	}
	
	private IEnumerator Blinker() {
		while(enabled) {
			_txt.enabled = true;
			yield return new WaitForSeconds(0.5f);
			_txt.enabled = false;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
}
