using UnityEngine;
using System.Collections.Generic;

public class ComboOverview : MonoBehaviour
{
	private Material txtUpMaterial;
	private Material txtDownMaterial;
	
	private GameObject _textDesc;
	
	private List<InputButton> buttons;
	

	private void OnEnable ()
	{
	}
	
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
