/*
 * Runs a timed splash sequence. After the first update it waits one second, then fills two child
 * labels from the first line of each story entry. Meanwhile both sprites brighten from black to
 * full colour by 0.02 per frame. Once they are fully lit it waits two seconds and sets step 4,
 * after which Update does nothing. End fades the camera's screen cover to clear, and ShakeCamera
 * shakes the camera on all three axes for 0.3 seconds through iTween.
 */
using UnityEngine;
using System.Collections;

public class Splash_v2 : MonoBehaviour
{
    // Elements
    public  Camera      cam;
    public  SpriteImage _txt1;
    public  SpriteImage _txt2;
    private float       _alpha;

    // Handlers
    private GUITexture _currentTxt;
    private int        _step = -1;

    protected void Start()
    {
        _alpha = 0.0f;
        SetStep(0);
    }

    public void End()
    {
        ScreenFade.ScreenFadeHandler __handler = delegate()
        { 
        };
        
        cam.GetComponent<ScreenFade>().FadeOut( __handler );
    }

    public void ShakeCamera (float __strength)
    {
        iTween.ShakePosition( cam.gameObject, iTween.Hash( "x", __strength, "y", __strength, "z", __strength, "time", 0.3f));
    }

    public void SetStep ( int __step ) 
    {
        // Any early return leaves _step at -1. Update treats -1 like the start state, so it sets
        // step 1 and schedules SetStep(1) again one second later.
        _step = -1;

        // Each sprite's first child must carry a BitmapText, or this throws.
        BitmapText [] __text = new BitmapText [] { _txt1.transform.GetChild (0).GetComponent<BitmapText>(), _txt2.transform.GetChild (0).GetComponent<BitmapText>() };

        if ( __step == 1 )
        {
            for (int i = 0 ; i < 2 ; i++)
            {
                // Each label is checked inside the loop, so the first label can already be filled
                // when the second check returns.
                if ((i == 0 && !AppConstants.Story[0].markColor.Equals ("#000")) || (i > 0 && !AppConstants.Story[1].markColor.Equals ("000")))
                {
                    return;
                }

                __text[i].Text = (i == 0) ? AppConstants.Story[0].Text[0] : AppConstants.Story[1].Text[0];
            }
        }
        else if (__step == 2)
        {
            __text[0].Text = AppConstants.Story[0].Text[1];
            __text[1].Text = AppConstants.Story[1].Text[1];
        }

        _step = __step;
    }

    private void Update()
    {
        if (_step >= 3) return;
        
        else if (_step >= 1)
        {
            _txt1.material.mainTexture = 
                _txt2.material.mainTexture = 
                Game.Instance.SPRITES_TEXTURE;

            _txt1.material.color = 
                _txt2.material.color = 
                new Color (_alpha, _alpha, _alpha);

            // Starting from 0, the brightness reaches 1.0 after 50 frames, which is under a second
            // at 60 fps.
            _alpha += 0.02f;

            if (_alpha >= 1.0f)
            {
                _alpha = 1.0f;
                _step = 3;

                StartCoroutine(WaitForSecondsCoroutine(2.0f, 4));
            }
        }
        else
        {
            _step = 1;
            // Step 1 is set straight away, so the brightening starts while the one-second wait for
            // the label text is still running.
            StartCoroutine(WaitForSecondsCoroutine(1.0f, 1));
        }
    }

    private IEnumerator WaitForSecondsCoroutine ( float __sec, int __step )
    {
        yield return new WaitForSeconds (__sec);
        SetStep (__step);
    }
}
