/*
 * Draws two buttons in the top-left corner, the textIcon[0] icon and a larger invisible square 0.2
 * screen heights wide, and both return to MainControl's main menu.
 */
using UnityEngine;

public class WritingMenu : MonoBehaviour {

	public MainControl MC;
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.height *.03f,Screen.height *.03f,Screen.height *.1f,Screen.height *.1f),MC.textIcon[0],GUIStyle.none)){
			MC.activeMainMenu();
		}

		if(GUI.Button(new Rect(0,0,Screen.height *.2f,Screen.height *.2f),"",GUIStyle.none)){
			MC.activeMainMenu();
		}
	}
}
