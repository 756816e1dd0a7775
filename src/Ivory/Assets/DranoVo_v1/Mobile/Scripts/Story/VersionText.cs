/*
 * Appends the text of the first loaded TextAsset to this UILabel. If there is none, it appends the
 * data path, build version and mode name, and adds a VisualDebugLogger.
 */
using UnityEngine;

using Object = UnityEngine.Object;

public class VersionText : MonoBehaviour
{
	void Start()
    {
		var config = Object.FindObjectOfType<TextAsset>();
		GetComponent<UILabel>().text += config ? config.text : Application.dataPath + "/" + Constants.BUILD_VERSION + " | Mode: " + DifficultyController.GetModeName();

        if(!config)
        {
            gameObject.AddComponent<VisualDebugLogger>();
        }
	}
}
