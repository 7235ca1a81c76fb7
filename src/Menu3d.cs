/*
 * Switches MainControl to the view screen when this object's collider is clicked and released.
 */
using UnityEngine;

public class Menu3d : MonoBehaviour {

	public MainControl MC;
	void OnMouseUp(){
		MC.activeViewMenu();
	}
}
