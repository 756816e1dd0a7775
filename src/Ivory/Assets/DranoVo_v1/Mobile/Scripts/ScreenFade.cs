/*
 * Draws a full-screen black layer whose opacity moves towards fully black (FadeIn) or fully clear
 * (FadeOut) at FADE_SPEED per second, then runs a one-shot completion handler. FadeIn and FadeOut
 * only set the start value, the direction and the handler. Update moves the fade forward, but
 * skips the first WAIT_FRAMES updates of this component's life. OnGUI draws the layer, plus an
 * optional red progress bar driven by the public progress field, which runs from 0 to 1. When a
 * fade to black completes with a handler set, the GameObject destroys itself after the handler has
 * run.
 */
using UnityEngine;
using System;

public class ScreenFade : MonoBehaviour
{
    public delegate void ScreenFadeHandler();

	public float delay = 0.0f;

    private const int   WAIT_FRAMES     = 3;
	private const float FADE_SPEED      = 3.0f;
    private const float PROGRESS_WIDTH  = 300.0f; // Progress Width
	private static ScreenFade _instance = null;

	// Fade Textures
	private Texture2D _tex;
	private Texture2D _overlay;
	private bool      _showOverlay = false;
	
	// Progress Textures
	private Texture2D 	_progressLeft;
	private Texture2D 	_progressCenter;
	private Texture2D 	_progressRight;	
	
	private float 	_fade;
	private float 	_fadeDir = 1.0f;
	public float 	progress;

	private ScreenFadeHandler _onCompleteHandler  = null;

    private int __waitFrames = 0;

	protected void Awake()
	{
		// The black texture matches the screen size at Awake and is filled one pixel at a time, so
		// building it costs width × height SetPixel calls.
		_tex = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
		
		for(int i = 0 ; i < Screen.width ; i++)
		{
			for(int j = 0 ; j < Screen.height ; j++)
			{
				_tex.SetPixel(i,j,Color.black);
			}
		}
		
		_tex.Apply();
		_overlay = (Texture2D)Resources.Load("Overlay"); // Missing art: a blank placeholder
		
		if (!_instance)
        {
            _instance = this;
        }
	}

    protected void OnGUI()
	{
		// In IMGUI a lower GUI.depth draws on top, so -100 keeps the cover above OnGUI content
		// that has a higher depth.
		GUI.depth = -100;
	
		if(_fade > 0.0f)
		{
			GUI.color = new Color(1.0f, 1.0f, 1.0f, _fade );
			// The rect starts 10 pixels left of and above the screen, and its far edges land
			// exactly on the screen width and height.
			GUI.DrawTexture(new Rect (-10, -10, Screen.width + 10, Screen.height + 10), _tex);
		}
		
		if(_showOverlay)
		{
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		    GUI.DrawTexture(new Rect(Screen.width / 2.0f - PROGRESS_WIDTH / 2.0f, Screen.height / 2.0f + 130, PROGRESS_WIDTH, 40), _progressLeft);
		    // Worked example on a 1000-pixel-wide screen: the bar runs from x 350 to 650, and at
		    // progress 0.5 the fill starts at 356 and is 144 wide. The 6-pixel inset leaves room
		    // for the caps.
		    GUI.DrawTexture(new Rect(Screen.width / 2.0f - PROGRESS_WIDTH / 2.0f + 6, Screen.height / 2.0f + 130, progress * (PROGRESS_WIDTH - 12), 40), _progressCenter);
		    // The right cap follows the fill. At progress 0.5 it sits at x 491. At progress 1 it
		    // sits at 638–650, which closes the bar at its right edge.
		    GUI.DrawTexture(new Rect(Screen.width / 2.0f - PROGRESS_WIDTH / 2.0f - 6 + progress * (PROGRESS_WIDTH - 6), Screen.height / 2.0f + 130, 12, 40), _progressRight);
        }
	}
	
	private void SetupProgressTextures()
	{
		TextureScale.Bilinear(_overlay,Screen.width,Screen.height);
		
    	// setup the progress textures
		_progressLeft = new Texture2D(12, 40, TextureFormat.ARGB32, false);
		_progressCenter = new Texture2D(1, 40, TextureFormat.ARGB32, false);
		_progressRight = new Texture2D(12, 40, TextureFormat.ARGB32, false);
		
		for (int x = 0; x < _progressLeft.width; x++) {
			for (int y = 0; y < _progressLeft.height; y++) {
				_progressLeft.SetPixel(x, y, new Color(1.0f, 0.0f, 0.0f, 0.8f));
				_progressRight.SetPixel(x, y, new Color(1.0f, 0.0f, 0.0f, 0.8f));
			}
		}
		
		for (int y = 0; y < _progressCenter.height; y++) {
			_progressCenter.SetPixel(0, y, new Color(1.0f, 0.0f, 0.0f, 0.8f));
		}
		
		_progressLeft.Apply();
		_progressCenter.Apply();
		_progressRight.Apply();
	}
	
	protected void Update ()
	{
		// The counter runs on across fades, so only the first three updates after creation are
		// skipped.
		if (__waitFrames++ < WAIT_FRAMES) return;

		if((_fade > 0.0f && _fadeDir < 0.0f) || (_fade < 1.0f && _fadeDir > 0.0f))
		{
			// The fade can overshoot past 0 or 1, and the condition above then ends the fade. At
			// 60 fps each step is about 0.05, so a full fade takes roughly 20 frames (about a
			// third of a second).
			_fade += _fadeDir * (Time.deltaTime * FADE_SPEED);
		}
		else 
		{
			if(_onCompleteHandler != null)
			{
				// The handler is cleared before it is called. This makes it fire only once, and it
				// lets the handler start a new fade without its fresh handler being wiped out.
				ScreenFadeHandler __handler = _onCompleteHandler;
                _onCompleteHandler = null;
				__handler();
			
				// If the handler started a FadeOut, the direction is now negative and the object
				// is kept. With no handler set, nothing is destroyed.
				if(_fadeDir > 0.0f && _fade >= 1.0f)
				{
					Destroy (this.gameObject);
				}
			}
		}
	}

	public void FadeIn(ScreenFadeHandler __onCompleteHandler, bool __surviveSceneChange, bool __showOverlay)
	{
		_fade              = 0.0f;
		_fadeDir           = 1.0f;
		_onCompleteHandler = __onCompleteHandler;
		_showOverlay       = __showOverlay;

		// Progress textures are only created when the overlay is asked for, and OnGUI only draws
		// them in that case.
		if (_showOverlay) SetupProgressTextures();
		if (__surviveSceneChange) DontDestroyOnLoad(this.gameObject);
	}

	public void FadeIn(ScreenFadeHandler __onCompleteHandler, bool __surviveSceneChange)
	{
		FadeIn(__onCompleteHandler, __surviveSceneChange, false);
	}

	public void FadeIn(ScreenFadeHandler __onCompleteHandler)
	{
		FadeIn(__onCompleteHandler, false);
	}

	public void FadeOut(ScreenFadeHandler __onCompleteHandler)
	{
		// The overlay flag is left unchanged, so a progress bar turned on by a FadeIn keeps being
		// drawn during a later FadeOut.
		_fade              = 1.0f;
		_fadeDir           = -1.0f;
		_onCompleteHandler = __onCompleteHandler;
	}
}
