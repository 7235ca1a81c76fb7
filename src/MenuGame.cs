/*
 * Opens MainControl's game screen when this object's collider is clicked and released.
 */
using UnityEngine;

public class MenuGame : MonoBehaviour {

	public MainControl MC;
	void OnMouseUp(){
		MC.activeGameMenu();
	}

}
