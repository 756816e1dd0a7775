// Stand-in for the iTween plug-in: Hash, ShakePosition and ValueTo, as the game's scripts call them.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable _args;
	bool _shake;
	Vector3 _start;
	float _elapsed;

	public static Hashtable Hash(params object[] __args) {
		Hashtable __hash = new Hashtable();
		for (int __i = 0; __i + 1 < __args.Length; __i += 2)
			__hash[__args[__i]] = __args[__i + 1];
		return __hash;
	}

	public static void ShakePosition(GameObject __target, Hashtable __args) {
		iTween __tween = Launch(__target, __args);
		__tween._shake = true;
		__tween._start = __target.transform.position;
	}

	public static void ValueTo(GameObject __target, Hashtable __args) {
		Launch(__target, __args);
	}

	static iTween Launch(GameObject __target, Hashtable __args) {
		iTween __tween = __target.AddComponent<iTween>();
		__tween._args = __args;
		return __tween;
	}

	float Get(string __key) {
		return _args.Contains(__key) ? System.Convert.ToSingle(_args[__key]) : 0f;
	}

	/// <summary>
	/// Values change linearly, and keys such as delay or easetype are ignored, unlike iTween, whose
	/// default ease is not linear.
	/// </summary>
	void Update() {
		_elapsed += Time.deltaTime;
		bool __done = _elapsed >= Get("time");
		if (_shake)
			transform.position = __done ? _start : _start + new Vector3(Random.Range(-1f, 1f) * Get("x"), Random.Range(-1f, 1f) * Get("y"), Random.Range(-1f, 1f) * Get("z"));
		else if (_args.Contains("onupdate"))
			gameObject.SendMessage((string)_args["onupdate"], __done ? Get("to") : Get("from") + (Get("to") - Get("from")) * _elapsed / Get("time"));
		if (__done)
			Destroy(this);
	}
}
