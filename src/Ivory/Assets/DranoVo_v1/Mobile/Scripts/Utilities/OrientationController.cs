using UnityEngine;

public class iOS_AutoRotate : MonoBehaviour 
{
    static iOS_AutoRotate _Instance = null;

    private DeviceOrientation orientation;

    private static void SetOrientation(int __orientation)
    {   
        // This relies on portrait and landscape having the same numeric values in both enums.
        Screen.orientation = (ScreenOrientation)__orientation;
    }

    /// <summary> Static method to easily initialize the class. </summary>
	public static void Init()
    {
        // Awake assigns _Instance, so calling Init again does nothing.
        if (_Instance == null) new GameObject("iOS_AutoRotate").AddComponent<iOS_AutoRotate>();
    }
	
    private void Awake()
    {
        if(_Instance == null)
	    {
            _Instance = this;
            DontDestroyOnLoad(this);
        }
        else if (_Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
    }
	
	// Use this for initialization
	private void Start () 
    {
        orientation = Input.deviceOrientation;
        AdjustOrientation();
	}
	
	private void FixedUpdate () 
    {
        // Acts only on a change, so orientation set elsewhere holds until the device turns.
        if(Input.deviceOrientation != orientation)
        {
            orientation = Input.deviceOrientation;
            AdjustOrientation();
        }
    }
    
	private void AdjustOrientation()
	{
        // Face up, face down and unknown keep the screen as it is
        if (orientation >= DeviceOrientation.Portrait && orientation <= DeviceOrientation.LandscapeRight)
            SetOrientation((int)orientation);
	}
}
