/*
 * Handles the Escape key in stages: the first press opens an overlay, a press after countExit
 * passes one second shows an interstitial ad once, and a later press quits; clicking anywhere
 * closes the overlay.
 */
using UnityEngine;

public class exitMenu : MonoBehaviour {
	private bool openExitMenu;
	private float countExit;
	public Texture2D textureExit;
	public bool tampilInter;
	void Start () {
		AdMobAndroid.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID");
		tampilInter = false;
	}
	void OnGUI(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(!openExitMenu){
				openExitMenu = true;
				countExit = 0;
			}else{
				if(countExit>1f){
					if(!tampilInter){
						tampilInter = true;
						AdMobAndroid.displayInterstital();
						// The reset restarts the one-second wait, and tampilInter is never
						// cleared, so once an interstitial has shown, the next eligible press
						// quits.
						countExit = 0;
					}else{
						Application.Quit();
						print("quit");
					}
				}
			}
		}
		if(openExitMenu){
			if(countExit<1f){
				countExit+=Time.deltaTime;
				print(countExit);
			}
			if(GUI.Button(new Rect(-Screen.width*.1f,-Screen.height*.1f,Screen.width*1.2f,Screen.height*1.2f),"")){
				openExitMenu = false;
			}
			GUI.Button(new Rect(Screen.width*.4f,Screen.height*.5f,Screen.width*.2f,Screen.height*.2f),textureExit,GUIStyle.none);

		}


	}
}
