/*
 * The first click shows the main menu, waits half a second and then opens the AR screen; later
 * clicks open the AR screen directly.
 */
using UnityEngine;
using System.Collections;

public class Menu4d : MonoBehaviour {
	
	public MainControl MC;
	private bool openFirst;
	void OnMouseUp(){
		if(!openFirst){
			openFirst = true;
			StartCoroutine(waitMenu());
		}else{
			MC.activeARMenu();
		}
	}

	IEnumerator waitMenu(){
		MC.activeMainMenu();
		yield return new WaitForSeconds(.5f);
		MC.activeARMenu();
	}
}
