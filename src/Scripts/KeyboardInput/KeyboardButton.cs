using UnityEngine;

	public class KeyboardButton : MonoBehaviour {
		
	    public enum buttonDirection {Up, Down, Left, Rigth}
		
		public GameObject upButton; 			//Reference to the GameObjecct with Input9Triangle at the UP Button
		public GameObject upButtonSecondary;	//Optional Reference to the GameObjecct with Input9Square at the UP Button
		
		public GameObject downButton;			//Reference to the GameObjecct with Input9Triangle at the DOWN Button
		public GameObject downButtonSecondary;	//Optional Reference to the GameObjecct with Input9Square at the DOWN Button
		
		public GameObject leftButton;			//Reference to the GameObjecct with Input9Triangle at the LEFT Button
		public GameObject leftButtonSecondary;	//Optional Reference to the GameObjecct with Input9Square at the LEFT Button
		
		public GameObject rigthButton;			//Reference to the GameObjecct with Input9Triangle at the RIGTH Button
		public GameObject rigthButtonSecondary;	//Optional Reference to the GameObjecct with Input9Square at the RIGTH Button
	
		#if UNITY_EDITOR
			void OnDrawGizmosSelected () {
				Camera the3Dcamera;
				Camera the2Dcamera;

				//Adjust screen size to the guizmo camera output.
				if ((Camera.main) && Camera.main.pixelWidth != 1024) {
					the3Dcamera = Camera.main;
				} 
				if ((CachedCamera.instance.gameCamera2D)  && CachedCamera.instance.gameCamera2D.pixelWidth != 32) {
					the2Dcamera = CachedCamera.instance.gameCamera2D;				
				} else {
					if (GameObject.FindGameObjectWithTag("PositiveWorldCamera")) {
						the2Dcamera = GameObject.FindGameObjectWithTag("PositiveWorldCamera").GetComponent<Camera>();				
					} else {
						Debug.LogError("No Camera was found with PositiveWorldCamera Tag");
						return;
					}
				}
			}
		#endif
		
	}
