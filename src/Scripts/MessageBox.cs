/*
 * Holds the OK, cancel and message widgets and delivers the choice to a stored handler: OnOK
 * passes true, OnCancel passes false, and neither does anything while no handler is set.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour {
	
	public BitmapText txtOk ;
    public GameObject btnOk;
    public BitmapText txtCancel;
    public GameObject btnCancel;
    public BitmapText txtMessage;

    public static void Show(string __message, string __ok, string __cancel, MessageBoxHandler __handler) {}

	private MessageBoxHandler _handler = null;
	
    // Use this for initialization
    protected void OnEnable() {
       }

    protected void OnDisable() {}
	
	// Update is called once per frame
	protected void Update () {
	}

	private void OnCancel() 
	{
		if ( _handler != null)
			_handler(false);
	}

	private void OnOK()
	{
		if ( _handler != null)
			_handler (true);
	}
	
	public delegate void MessageBoxHandler (bool __result);
}
