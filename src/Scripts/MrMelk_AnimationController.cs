/*
 * Holds a flex renderer and head and hand sprite images, with a string event handler and head and
 * hand setters.
 */
using UnityEngine;

public class MrMelk_AnimationController : MonoBehaviour {

	public Renderer flex;
	public SpriteImage head;
	public SpriteImage hand;

	private int _count;

	protected void Awake() {
	}

	protected void Start() {
	}

	private void EventHandler(string __event, object __param) {
	}

	public void showHand(string __val) {
	}

	public void showHead(string __val) {
	}
}
