using UnityEngine;

public class TouchViz : MonoBehaviour 
{
    protected void OnGUI () 
    {
        for ( int i = 0; i < Input.touchCount; i++ ) 
        {
            GUI.Label ( new Rect( Input.GetTouch( i ).position.x, Screen.height - Input.GetTouch( i ).position.y, 200, 20 ), "touch position: " + Input.GetTouch( i ).position );
            GUI.Label ( new Rect( Input.GetTouch( i ).position.x, Screen.height - Input.GetTouch( i ).position.y + 20, 200, 20 ), "touch p: " + GUIUtility.ScreenToGUIPoint( Input.GetTouch( i ).position ) );
        }
    }
	
	protected void Start () 
    {
#if MODE_1
    if(DifficultyController.mode == 1) Destroy (gameObject);
    if (DifficultyController.mode == 1) return;
#endif
	}
	
	protected void Update () 
    {
#if MODE_1
   if(DifficultyController.mode == 1) Destroy (gameObject);
    if (DifficultyController.mode == 1) return;
#endif
	}
}
