/*
 * Drives the start and quit buttons of the pause and main menus from the keyboard. A global show
 * event picks the matching MenuGroup, and while that group's Hideable is active, Update maps at
 * most one key per frame to an InputType for HandleInput. HandleInput has two modes: with nothing
 * selected, Enter and Quit act at once and Up or Down select a button; with a button selected,
 * Enter or Quit presses it. The ball sprite bobs on every frame that handles no key.
 */
using UnityEngine;


	public class KeyboardInput : MonoBehaviour {

		private enum InputType {
			UpArrow, DownArrow, LeftArrow, RigthArrow, Enter, Quit
		}

		/// <summary>
		/// Pairs a menu's Hideable with its start and quit buttons; ShowEvent matches groups by
		/// that Hideable.
		/// </summary>
		[System.Serializable] public class MenuGroup {
			public string name;
			public Hideable hidable;
			public GameObject startButton;
			public GameObject quitButton;
		}
		
		public MenuGroup[] menuGroups;
		
		public Transform ballSprite;
		private float ballBounceSpeed;
		private float ballBounceMagnitude;
		private float ballBaseHeight;
		
		private GameObject selectedButton;
		private float markerSpeed;
		
		private MenuGroup currentMenuGroup;
		
		private void OnEnable() {
			// Event Subscribing
			GlobalEventManager.instance.SubscribeEvent("PAUSE_PANEL_SHOW", ShowEvent);
			GlobalEventManager.instance.SubscribeEvent("MAINMENU_SHOW", ShowEvent);
		}
		
		private void OnDisable() {
			// Event Unsubscribing
			GlobalEventManager.instance.UnsubscribeEvent("PAUSE_PANEL_SHOW", ShowEvent);
			GlobalEventManager.instance.UnsubscribeEvent("MAINMENU_SHOW", ShowEvent);
		}
		
		private void Awake() {
			currentMenuGroup = null;
		}
		
		private void Start () {
			if (menuGroups == null) {
				Debug.LogError("NO MENUS ALSIGNED !!");
			}
			
			if (ballSprite != null) {
				ballBounceSpeed = 4.0f;
				ballBounceMagnitude = 2.0f;
				ballBaseHeight = ballSprite.localPosition.y;
			}
			
			if (selectedButton != null) {
				markerSpeed = 20.0f;
			}
		}
		
		private void Update () {
			bool handled = false;
			// Keys are checked in a fixed order, so if Escape and Up are pressed in the same frame
			// only Quit is handled.
			if (currentMenuGroup != null && currentMenuGroup.hidable.Active()) {
				if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape)) {
					HandleInput(InputType.Quit);
					handled = true;
				} else if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) {
					HandleInput(InputType.UpArrow);
					handled = true;
				} else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S)) {
					HandleInput(InputType.DownArrow);
					handled = true;
				} else if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) {
					HandleInput(InputType.LeftArrow);
					handled = true;
				} else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) {
					HandleInput(InputType.RigthArrow);
					handled = true;
				} else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space)) {
					HandleInput(InputType.Enter);
					handled = true;
				}
			}
			if (!handled) {
				//Animate the ball if active
				if (ballSprite != null) {
					// Bobs around the height captured in Start: with speed 4 and magnitude 2, the
					// y offset swings between +2 and -2 about every 1.57 seconds.
					ballSprite.localPosition = new Vector3(ballSprite.localPosition.x,ballBaseHeight + Mathf.Cos(Time.time *ballBounceSpeed) * ballBounceMagnitude,ballSprite.localPosition.z);
				}
			}
		}
		
		private void ShowEvent(Hideable script) {
			// Clears the group first so a Hideable with no matching group turns keyboard handling
			// off; if several groups share one Hideable, the last one wins.
			currentMenuGroup = null;
			foreach (MenuGroup group in menuGroups) {
				if (script == group.hidable) {
					currentMenuGroup = group;
				}
			}
		}
		
		private void HandleInput(InputType inputtype) {
			// currentMenuGroup is non-null here because Update only calls this after checking it.
			if (selectedButton == null) {
				switch (inputtype) {
				case InputType.Enter:
					// Both direct actions set the time scale back to 1 before firing their event.
					Time.timeScale = 1.0f;
		            BitmapText startText = (BitmapText)currentMenuGroup.startButton.GetComponent(typeof(BitmapText));
		
		            // The start button's label decides the event; any label other than these three
		            // fires nothing.
		            if(startText.GetText() == "Play")
		                CachedCamera.instance.timedAction.FireEvent(this,"MENU_PLAY");
		            else if(startText.GetText() == "Continue")
		                CachedCamera.instance.timedAction.FireEvent(this,"MENU_RESUME");
		            else if(startText.GetText() == "Restart")
		                CachedCamera.instance.timedAction.FireEvent(this,"MENU_RESTART_REQUEST");
					break;
				case InputType.Quit:
					Time.timeScale = 1.0f;
					CachedCamera.instance.timedAction.FireEvent(this,"MENU_MAIN_REQUEST");
					break;
				case InputType.UpArrow: 
					SoundManager.instance.PlaySound("menuA");
					selectedButton = currentMenuGroup.startButton;
					break;
				case InputType.DownArrow: 
					SoundManager.instance.PlaySound("menuA");
					selectedButton = currentMenuGroup.quitButton;
					break;
				default:
					break;
				}
			} else {
				switch (inputtype) {
				case InputType.LeftArrow: 
					break;
				case InputType.RigthArrow:
					break;
				case InputType.UpArrow: 
					SoundManager.instance.PlaySound("menuA");
					selectedButton = currentMenuGroup.startButton;
					break;
				case InputType.DownArrow: 
					SoundManager.instance.PlaySound("menuA");
					selectedButton = currentMenuGroup.quitButton;
					break;
				case InputType.Enter:
				case InputType.Quit:
					// The selected button is pressed
					bool quit = inputtype == InputType.Quit || selectedButton == currentMenuGroup.quitButton;
					selectedButton = null;
					HandleInput(quit ? InputType.Quit : InputType.Enter);
					// Returns so UpdateTargetPosition is not run after the press.
					return;
				default:
					break;
				}
			}
			UpdateTargetPosition();
		}
		
		private void UpdateTargetPosition() {
			if (selectedButton != null) {
				InputButton button = (InputButton)selectedButton.GetComponent(typeof(InputButton));
				Vector3 targetPosition = selectedButton.transform.position; 
			}
		}
	}
