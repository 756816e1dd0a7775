// Stand-in for the NGUI plug-in: NGUITools.SetActive and UILabel's text.
using UnityEngine;

public static class NGUITools {
	public static void SetActive(GameObject __go, bool __state) {
		__go.SetActive(__state);
	}
}

public class UILabel : MonoBehaviour {
	public string text = "";
}
