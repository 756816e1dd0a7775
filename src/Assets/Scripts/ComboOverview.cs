/*
 * Component with a list of InputButtons, up and down text materials, a description object and a
 * GlobalComboHandler created at field initialisation. It also holds a scroll list and a kill
 * button, plus handlers for combo assignment, combo and quit buttons and scrolling.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComboOverview : MonoBehaviour
{
	private Material txtUpMaterial;
	private Material txtDownMaterial;
	
	private GameObject _textDesc;
	
	private List<InputButton> buttons;

	public GlobalComboHandler comboHandler = new GlobalComboHandler();
	public ScrollList scrollList;
	public InputButton killButton;
	

	private void OnEnable ()
	{
	}
	
	/// <summary>
	/// Its (string, object) parameters match EventDispatcher.EventHandler, so it can be registered
	/// with AddHandler.
	/// </summary>
	private void OnCombosAssigned (string __eventIndex, object __param)
	{	
	}
	private void OnComboButton ()
	{
		
	}
	
	public void OnQuitButton ()
	{
	}
	
	private void Start ()
	{
	}
	
	private void OnScroll (ScrollingContainer __container)
	{
	}
}
