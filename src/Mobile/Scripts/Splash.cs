/*
 * Fades the camera's screen cover from black to clear, then loads the menu through MenuManager.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{
    public Camera cam;

	// Use this for initialization
	void Start ()
    {
        ScreenFade.ScreenFadeHandler __handler = delegate()
        { 
            MenuManager.Instance.Load();
        };
        
        cam.GetComponent<ScreenFade>().FadeOut( __handler );
    }
}
