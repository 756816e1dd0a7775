/*
 * One registry, created on first access, maps each sprite to its event written as type:name, so
 * Ball and Bounce give Ball:Bounce. Registering a sprite again replaces its entry, and
 * deregistering an unknown sprite does nothing.
 */
using System.Collections.Generic;

public class StaticFlipBook {

	private static StaticFlipBook _instance = null;

	// Which sprite is animated by which event
	public Dictionary<SpriteImage, string> animatedSprites = new Dictionary<SpriteImage, string>();

	public static StaticFlipBook Instance {
		get {
			if (_instance == null) _instance = new StaticFlipBook();
			return _instance;
		}
	}

	public void register(SpriteImage __sprite, string __eventType, string __eventName) {
		animatedSprites[__sprite] = __eventType + ":" + __eventName;
	}

	public void deregister(SpriteImage __sprite) {
		animatedSprites.Remove(__sprite);
	}
}
