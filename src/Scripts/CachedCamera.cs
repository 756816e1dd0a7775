using UnityEngine;

public class CachedCamera : MonoBehaviour {

	public class TimedAction {
		// Sends the named event through the global event manager
		public void FireEvent(object __sender, string __event) {
			GlobalEventManager.instance.SendEvent(__event, __sender);
		}
	}

	public static CachedCamera instance = null;

	public Camera gameCamera2D;
	public TimedAction timedAction = new TimedAction();

	protected void Awake() {
		instance = this;
	}
}
