/*
 * Plays the main menu intro once per application run: the first Start runs three coroutines in
 * parallel unless the A/B test string contains "noanim". Abort stops them all, hides the flex
 * renderer and deregisters the head from the flip book; it runs when the app pauses and before
 * each main menu action, using the static instance set in Awake.
 */
using System.Collections;
using UnityEngine;

public class MrMelk_MainMenu_Animation : MonoBehaviour {

	public const float INTRO_SPEAK_TIME = 2.0f;
	public const float INTRO_SPEAK_DURATION = 5.6f;
	public const float DRINK_DURATION = 4.3f;
	public const float SPEAK_LOOP_TIME = 10.0f;
	public const float SPEAK_LOOP_DURATION = 9.26f;

    private static MrMelk_MainMenu_Animation _Instance;
    /// <summary>
    /// Static, so it survives scene reloads and later menu visits skip the intro.
    /// </summary>
    private static bool _AnimationPlayed = false;

    public SpriteImage head;
    public Renderer drink;
    public Renderer flex;

    protected void OnApplicationPause(bool __pause) {
        Debug.Log("OnApplicationPause " + __pause);
        if (__pause) {
            MrMelk_MainMenu_Animation.Abort();
        }
    }

    protected void Awake() {
        _Instance = this;
    }

	public static void Abort() {
        _Instance.StopAllCoroutines();
		_Instance.flex.enabled = false;
        StaticFlipBook.Instance.deregister(_Instance.head);
	}

    protected void Start() {
        if (!_AnimationPlayed) {
            _AnimationPlayed = true;

            if (!ABTestManager.stringInstance.Contains("noanim"))
            {
				StaticFlipBook.Instance.register(head, "audioevent", "DLG_MRMELK_MainMenuDialog1");
                StartCoroutine(Coroutine_INTRO());
                StartCoroutine(Coroutine_DRINK());
                StartCoroutine(Coroutine_SPEAK_LOOP());
            }
        }
    }

    /// <summary>
    /// Timeline from Start: speech and flex begin at 2.0 s and end at 7.6 s, when the head is
    /// deregistered and hidden.
    /// </summary>
    IEnumerator Coroutine_INTRO() {
        head.enabled = false;
        yield return new WaitForSeconds(INTRO_SPEAK_TIME);
        
        flex.enabled = true;
        SoundManager.instance.PlaySound("DLG_MRMELK_MainMenuDialog1");
        head.enabled = true;

        yield return new WaitForSeconds(INTRO_SPEAK_DURATION);

        flex.enabled = false;
        StaticFlipBook.Instance.deregister(head); head.enabled = false;
    }

    IEnumerator Coroutine_DRINK() {
        yield return new WaitForSeconds(INTRO_SPEAK_TIME);
        SoundManager.instance.PlaySound("Mrmelk_drinking");
        
        // The drink hides at 6.9 s (2.0 + 4.9), reappears with a second drinking sound at 7.6 s
        // and hides again at 11.9 s.
        yield return new WaitForSeconds(INTRO_SPEAK_DURATION - 0.7f);
        drink.enabled = false;
        
		
        yield return new WaitForSeconds(0.7f);
        drink.enabled = true;
        SoundManager.instance.PlaySound("Mrmelk_drinking");

        yield return new WaitForSeconds(DRINK_DURATION);
        drink.enabled = false;
    }

    IEnumerator Coroutine_SPEAK_LOOP() {
        // Runs once: flex shows from 10 s to 19.26 s.
        yield return new WaitForSeconds(SPEAK_LOOP_TIME);
        flex.enabled = true;
        SoundManager.instance.PlaySound("sfx_menu_mrmelk");
        yield return new WaitForSeconds(SPEAK_LOOP_DURATION);
        flex.enabled = false;
    }
}
