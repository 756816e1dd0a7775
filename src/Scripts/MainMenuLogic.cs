/*
 * Runs the main menu through a static instance set in Awake, so buttons can call static methods.
 * Each start method aborts the intro animation and fires a menu event through the cached camera's
 * timed action. Awake caches child components by index and wires the Facebook button and label to
 * FacebookScoreManager's status event. Update shows the social button only while its flag is set
 * and the Game Center pod is fully hidden.
 */
using System.Collections;
using UnityEngine;

public partial class MainMenuLogic : MonoBehaviour {

	/// <summary>
	/// Every static member dereferences this, so calling one before any instance's Awake throws a
	/// NullReferenceException.
	/// </summary>
	private static MainMenuLogic _Instance = null;

    public Renderer mrMelkDrink;

    private InputButton btnFacebook;
    private BitmapText _facebookStatusText;
    private BitmapText _twitterStatusText;
    private BitmapText _closeSocialText;
    
    private Hideable _btnSosial;
    private Hideable _gamecenterPod;
    
    private bool _showSosial;
    
    private static bool _didAutoLogin = false;

    public static bool OpenGameCenterPod {
        set {
            _Instance._gamecenterPod.Show(value);
        }
    }
    
    public static void StartGame()
    {
        MrMelk_MainMenu_Animation.Abort();
        CachedCamera.instance.timedAction.FireEvent(_Instance,"MENU_PLAY");
    }

    /// <summary>
    /// Setting false hides the button at once; setting true only stores the flag, and Update shows
    /// the button on a later frame once the pod is hidden.
    /// </summary>
    public static bool ShowSosial {
        set {
            _Instance._showSosial = value;
            
            if (!value) {
                _Instance._btnSosial.Hide();            
            }
        }
    }

	public static void StartTutorial() {
        MrMelk_MainMenu_Animation.Abort();
        CachedCamera.instance.timedAction.FireEvent(_Instance,"MENU_TUTORIAL");
	}
	
	public static void StartComboOverview() {
        MrMelk_MainMenu_Animation.Abort();
        StringContainer comboNumbers = GameObject.FindGameObjectWithTag("StartScreen").GetComponentInChildren<StringContainer>();
        InputButton closeButton = GameObject.FindGameObjectWithTag("StartScreen").transform.GetChild(0).gameObject.GetComponent<InputButton>();
		_Instance.StartCoroutine(_Instance.Coroutine_DelayTillkillButtonIsEnabled(comboNumbers,closeButton));
	}
	
	/// <summary>
	/// Keeps the close button disabled for 1.5 seconds: 0.5 s before the overview event fires and
	/// the counter and movie are set up, then 1.0 s more. With 8 sequences the counter reads "1 /
	/// 8".
	/// </summary>
	IEnumerator Coroutine_DelayTillkillButtonIsEnabled(StringContainer comboNumbers, InputButton closeButton) {
	    closeButton.enabled = false;
	    yield return new WaitForSeconds(0.5f);
		CachedCamera.instance.timedAction.FireEvent(_Instance,"MENU_COMBOOVERVIEW");
		comboNumbers.SetString("1 / " + GlobalComboHandler.sequenceList.Count);
		GlobalComboHandler.InitMovie();
		yield return new WaitForSeconds(1.0f);		
		closeButton.enabled = true;
	}
	
	public static void StartInfoScreen() {
        MrMelk_MainMenu_Animation.Abort();
        CachedCamera.instance.timedAction.FireEvent(_Instance,"MENU_INFO");
	}
	
	public static void StartMainMenu() {
        MrMelk_MainMenu_Animation.Abort();
        CachedCamera.instance.timedAction.FireEvent(_Instance,"MENU_MAIN");
	}

	public static void GameCenterScoreBoard() {
	}

    public static void GameCenterAchievements() {
        GameCenterScoreManager gameCenter = GameCenterScoreManager.instance;
        gameCenter.ShowAchievements();
    }

    public static void ShowFacebookHighscore() {
        FacebookScoreManager.instance.ShowFacebookHighscore();
    }

    public static void FacebookLogin() {
        // Uses the first StringContainer and InputButton among the children; the button stays
        // disabled until a status update enables it again.
        StringContainer container = _Instance.GetComponentsInChildren<StringContainer>()[0];
        InputButton btnFacebook = _Instance.GetComponentsInChildren<InputButton>()[0];
        container.SetString(BitmapText.GetString("yaps", "warning2"));
        btnFacebook.Disable();
        PlatformHelper.FacebookLogin();
    }

    public static void TwitterLogin() {
        StringContainer container = _Instance.GetComponentsInChildren<StringContainer>()[1];
		InputButton button = _Instance.GetComponentsInChildren<InputButton>()[1];
        // A null username is taken as logged out, so the same button either logs in with
        // OnLoginComplete as callback, or logs out and calls CheckLoginState at once.
        if (TwitterManager.TwitterUsername() == null) {
            container.UpdateString("yaps", "net_twtlogin");
            TwitterManager.TwitterLogin(OnLoginComplete);
        } else {
            container.UpdateString("yaps", "net_twtlogout");
            TwitterManager.TwitterLogout();
            _Instance.CheckLoginState();
        }
        button.abort = false; 
    }

    private static void OnLoginComplete() {
        _didAutoLogin = false;
        MainMenuLogic._Instance.CheckLoginState();
    }

	// Use this for initialization
	protected void Awake ()
	{
        PlatformMaterial.SetBackground(gameObject.GetComponent<Renderer>());
        PlatformMaterial.SetDecals(mrMelkDrink);
        _Instance = this;

		// Hidden with zero duration so the menu starts hidden without animating.
		Hideable hideable = GetComponent<Hideable>();
		if (hideable != null) {
			hideable.Hide(0.0f);
		}
			
        btnFacebook = GetComponentsInChildren<InputButton>()[0];
		if (btnFacebook != null) {
		    btnFacebook.Disable();
            btnFacebook.ActiveStatus(false);
		}
		
		// The handler ignores updates while this component is disabled and picks one of three
		// states: authenticated shows the logout label with the button enabled, sessionSucks shows
		// the warning with it disabled, and any other state shows the login label with it enabled.
		// The null checks cover calls made before the labels below are assigned.
		FacebookScoreManager.instance.StatusUpdatedEvent += delegate() {
		    if (!enabled) return;
    	    if (FacebookScoreManager.instance.sessionAuthenticated == true) {
		        if (_facebookStatusText != null)
		            _facebookStatusText.UpdateString("yaps", "net_fbklogout");
                if (btnFacebook != null) {
                    btnFacebook.ActiveStatus(false);
                    btnFacebook.Enable();
                }
    		} else if (FacebookScoreManager.instance.sessionSucks == true) {
                if (_facebookStatusText != null)
                    _facebookStatusText.UpdateString("yaps", "warning");
                if (btnFacebook != null) {
                    btnFacebook.ActiveStatus(false);
                    btnFacebook.Disable();
                }
    		} else {
    		    if (_facebookStatusText != null)
		            _facebookStatusText.UpdateString("yaps", "net_fbklogin");
                if (btnFacebook != null) {
                    btnFacebook.ActiveStatus(false);
                    btnFacebook.Enable();
                }
		    }
		};

        // Labels and hideables are taken by child order: BitmapText 0, 1 and 2 are the Facebook,
        // Twitter and close labels, and Hideable 0 and 1 are the social button and the Game Center
        // pod, so reordering the hierarchy changes which is which.
        _facebookStatusText = GetComponentsInChildren<BitmapText>()[0];
        _twitterStatusText = GetComponentsInChildren<BitmapText>()[1];
        _closeSocialText = GetComponentsInChildren<BitmapText>()[2];

        _btnSosial = GetComponentsInChildren<Hideable>()[0];
        _gamecenterPod = GetComponentsInChildren<Hideable>()[1];
	}

    protected void Update() {
        if (this.enabled) {
            _btnSosial.Show(_showSosial && _gamecenterPod.HideState == Hideable.State.Hidden);

            // Each label is shown only while its parent Hideable reports active.
            if (_btnSosial.isActiveAndEnabled) {
                _twitterStatusText.enabled = _twitterStatusText.GetComponentInParent<Hideable>().Active();
                _facebookStatusText.enabled = _facebookStatusText.GetComponentInParent<Hideable>().Active();
                _closeSocialText.enabled = _closeSocialText.GetComponentInParent<Hideable>().Active();
            }
        }
    }
}
