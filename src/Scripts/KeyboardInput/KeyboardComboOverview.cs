/*
 * Lets arrow or W/S keys move a highlight through the combo overview's scroll list. OnEnable links
 * the scrolling container to the overview's list and, if there are combos, highlights the first
 * entry; otherwise it hides the main menu and stays inactive. Each key step highlights another
 * child and may turn on auto-scroll, which pulls the container toward that child every frame until
 * a scroll event from the container turns it off.
 */
using UnityEngine;

public class KeyboardComboOverview : MonoBehaviour {

	public ComboOverview comboOverview;
	public ScrollingContainer scrollingContrainer;
	public InputButton quickButton;
	
	private int buttonListLength;
	private int currentButton;
	private float maxButtonHeigth;
	private float minButtonHeigth;
	private bool active;
	private bool firstKey;
	private bool autoScroll;

	private void OnEnable() {		
		if (comboOverview.comboHandler.comboList.Count > 0 ) {
			scrollingContrainer.scrollList = comboOverview.scrollList;
			scrollingContrainer.scrollHandler += OnScroll;
			
			// Positions are counted in steps of two so the child index is currentButton / 2: with
			// 3 children the length is 5 and currentButton runs 1, 3, 5, selecting children 0, 1
			// and 2.
			buttonListLength = (scrollingContrainer.scrollList.mContent.childCount * 2) - 1;
			currentButton = 1;
			firstKey = true;
			Input9Button button = scrollingContrainer.scrollList.mContent.GetChild(currentButton / 2).GetComponent<Input9Button>();
			if (button != null) {
				button.Over ();
			}	
			active = true;
			
			minButtonHeigth = scrollingContrainer.scrollList.bounds.min.y;
			maxButtonHeigth = comboOverview.killButton.transform.localPosition.y;
		} else {
			GameObject.FindGameObjectWithTag("StartScreen").GetComponent<MainMenuLogic>().Hide();
		
			active = false;
		}
	}
	
	private void OnDisable() {
		scrollingContrainer.scrollHandler -= OnScroll;
	}
	
	private void Update () {
		if (active) {
			//Move up
			if ((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) && currentButton > 1) {
				// The first key press starts the attached audio clip; every later press stops it.
				if (firstKey) {
					firstKey = false;
					GetComponent<AudioSource>().Play();
				} else {
					GetComponent<AudioSource>().Stop();
				}
				currentButton --;
				currentButton --;
			
				Input9Button button = scrollingContrainer.scrollList.mContent.GetChild(currentButton / 2).GetComponent<Input9Button>();
				if (button != null) {
					if (scrollingContrainer.scrollList.mContent.GetChild(currentButton / 2).transform.localPosition.y > minButtonHeigth) {
						autoScroll = true;
					}
					button.Over ();
				}
				
			} else if ((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S)) && currentButton < buttonListLength) {
				if (firstKey) {
					firstKey = false;
					GetComponent<AudioSource>().Play();
				} else {
					GetComponent<AudioSource>().Stop();
				}
				currentButton ++;
				currentButton ++;

				Input9Button button = scrollingContrainer.scrollList.mContent.GetChild(currentButton / 2).GetComponent<Input9Button>();
				
				if (button != null) {
					// Auto-scroll starts when the newly highlighted child sits below the kill
					// button's height captured in OnEnable; the upward case compares against the
					// list's lower bound instead.
					if (scrollingContrainer.scrollList.mContent.GetChild(currentButton / 2).transform.localPosition.y < maxButtonHeigth) {
						autoScroll = true;
					}
					button.Over ();
				}
			}
		}
		//Do auto scrolling
		if(autoScroll) {
			scrollingContrainer.AnimateTowards(scrollingContrainer.scrollList.mContent.GetChild(currentButton / 2).transform.localPosition);
		}
	}
	
	void OnScroll(ScrollingContainer __container) {
		autoScroll = false;
	}
}
