using UnityEngine;

public partial class TutorialText : MonoBehaviour
{
    static TutorialText _instance;

    private   Hideable[]    hideables;
    public    BitmapText    text;
    public    Animation     demoAnimation;

    protected void Awake()
    {
        _instance = this;
    }

    public void Show ( string __text )
    {
#if AFTER_TUTORIAL
    	return;
#endif
        text.Text = __text;
        NGUITools.SetActive(gameObject, true);

        Utils.SetAlpha(text.gameObject, 0);
        MapCoroutineToLayer(0, text.BeginFadingIn(Constants.FADE_IN_SPEED));
    }

    public void ShowAnim ( string __text, string __demoAnimation)
    {
#if AFTER_TUTORIAL
		return;
#endif
        BitmapText _text = text;

        Show(__text);
		demoAnimation.gameObject.SetActive(true);
        demoAnimation.Play(__demoAnimation);

        iTween.ValueTo(
                     _text.gameObject, iTween.Hash(
                        "from",     0.0f,
                        "to",       1.0f,
                        "time",     2.0f,
                        "onupdate", "OnDelegateAlpha"));

        StartCoroutine(MapCoroutineToLayer(0, delegate()
		{ 
            iTween.ValueTo(
                _text.gameObject, iTween.Hash(
                    "from",         1.0f,
                    "to",           0.5f,
                    "time",         2.0f,
                    "onupdate",     "OnDelegateAlpha"));
        }));
    }

    public void Hide ()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
