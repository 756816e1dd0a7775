/*
 * Unity component for music, sound effects and spoken vocals. Enums name the music states, eight
 * effects and the vocal clips, and public clip arrays hold the audio. Three AudioSource fields
 * plus volume, mute and fade fields hold playback state. Static overloads take either an enum
 * member or an integer index, alongside a static instance field. Three integer arrays group
 * VocalGame positions into prompt, combo and fail sets.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public enum musicStates
	{
		menu,
		game,
		noMusic
	}
	
	public enum SoundFX
	{
		buttonClick1,
		stomachHit,
		stomachHitFail,
		ballSpawned,
		ballLost,
		swipeRegistered,
		swipeStartRegister,
		comboComplete
	}

	/// <summary>
	/// Member order fixes each vocal's integer position, which the arrays below capture: hallo is
	/// 0, pressGreen 4, combo1 10, fail1 26 and post4 44. Inserting a member shifts every later
	/// position.
	/// </summary>
	public enum VocalGame
	{
		hallo,
		naturlig_rik,
		drikkelyd,
		toBaller,
		pressGreen,
		pressGreen2,
		pressRed,
		pressRed2,
		success1,
		success2,
		combo1,
		combo2,
		combo3,
		combo4,
		combo5,
		combo6,
		combo7,
		combo9,
		combo10,
		combo11,
		success3,
		combo12,
		combo13,
		combo14,
		combo15,
		post,
		fail1,
		fail2,
		fail3,
		fail4,
		fail5,
		fail6,
		fail7,
		fail8,
		fail9,
		fail10,
		fail11,
		fail12,
		fail13,
		success4,
		post2,
		post3,
		tutorialComplete,
		triksOversikt,
		post4
	}
	/// <summary>
	/// Shares names and positions 0 to 2 with the first three VocalGame members.
	/// </summary>
	public enum VocalMain
	{
		hallo,
		naturlig_rik,
		drikkelyd
	}
	
	musicStates _musicState;
	private static AudioController _Instance;
	private bool _isSpeaking = false;
	/// <summary>
	/// Starts at -1, outside every VocalGame position (0 to 44).
	/// </summary>
	private int _currentVocal = -1;
	private float _lastSoundFXTimeStamp = 0f;
	private string _lastEventName = "";
	public AudioClip[] musicTracks;
	public AudioClip[] soundEffects;
    public AudioClip[] vocal;
	public AudioClip[] vocalGame;
	public float fadeSpeed;
	/// <summary>
	/// Positions 4 to 7: the two green and two red prompts.
	/// </summary>
	private int[] _gameVocal = new int[]{(int)VocalGame.pressGreen, (int)VocalGame.pressGreen2, (int)VocalGame.pressRed, (int)VocalGame.pressRed2};
	/// <summary>
	/// Fourteen positions, 10 to 19 then 21 to 24; 20 is left out because success3 sits there, and
	/// the enum has no combo8.
	/// </summary>
	private int[] _comboVocal = new int[]{(int)VocalGame.combo1, (int)VocalGame.combo2, (int)VocalGame.combo3, (int)VocalGame.combo4, (int)VocalGame.combo5, (int)VocalGame.combo6,
		(int)VocalGame.combo7, (int)VocalGame.combo9, (int)VocalGame.combo10, (int)VocalGame.combo11, (int)VocalGame.combo12, (int)VocalGame.combo13, (int)VocalGame.combo14, (int)VocalGame.combo15};
	/// <summary>
	/// Thirteen contiguous positions, fail1 at 26 through fail13 at 38.
	/// </summary>
	private int[] _failVocal = new int[]{(int)VocalGame.fail1, (int)VocalGame.fail2, (int)VocalGame.fail3, 
		(int)VocalGame.fail4, (int)VocalGame.fail5, (int)VocalGame.fail6, (int)VocalGame.fail7, (int)VocalGame.fail8,
		(int)VocalGame.fail9, (int)VocalGame.fail10, (int)VocalGame.fail11, (int)VocalGame.fail12, (int)VocalGame.fail13};
	private float _fadeDirection;
	private AudioSource _source;
	private AudioSource _audioFX;
	private AudioSource _vocalAS;
	private AudioClip _fadeInOutClip;
	
	private float _volume = 1f;
	private bool _mute = false;
	
	public static void PlaySoundFX (AudioController.SoundFX __soundFX)
	{
		
	}
	
	public static void PlaySoundFX (AudioController.SoundFX __soundFX, float __volume)
	{
		
	}
	
	public static void PlaySoundFX (int __index, float __volume)
	{

	}

	public static void PlayVocal (AudioController.VocalGame __vocal, float __volume)
	{
		
	}
	
	public static void PlayVocal(AudioController.VocalGame __vocal) {
		
	}
	
	public static void PlayVocal (int __index, float __volume) 
	{
		
	}
	
	public static void PlayVocal(int __index)
	{
	}
	
	public static void StopVocal()
	{
    	
	}
	
	public static void Init ()
	{	
	}

	private void Awake ()
	{	
	}
	
	protected void Start()
	{
	}
	
	private void OnLevelWasLoaded ()
	{
	}
	
	private void EventHandlerForSoundFX (string __event, object __param)
	{

	}
	
	/// <summary>
	/// Set-only, like Mute below: callers can assign it but cannot read it back.
	/// </summary>
	public static bool IsSpeaking {
		set {
		}
	}
	
	
	
	private void SaveAudioPrefs ()
	{

	}

	private void LoadAudioPrefs ()
	{	

	}
				
	public static bool Mute {	
		set {
			
		}
	}

	public static void StopMusic ()
	{

	}

	public static void SetMusicState (musicStates __musicState)
	{

	}

	public void FadeIn ()
	{
		
	}
	
	public void FadeOut ()
	{
		
	}
	
	public void FadeOutIn (AudioClip __clip)
	{
		
	}
	
	private void FixedUpdate ()
	{
		
	}
}
