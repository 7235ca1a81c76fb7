/*
 * Draws the AR screen's touch buttons, with all sizes scaled by screen height. A back icon and a
 * larger invisible area over it both return to the main menu through MC.activeMainMenu. A mode
 * icon and its own invisible area both flip MC.hijaiyahActive. Each flip then calls changeAnimal
 * or changeHijaiyah on the DefaultTrackableEventHandler of every entry in MC.markerParent, so all
 * markers switch mode together.
 */
using UnityEngine;
using Vuforia;

public class ARMenu : MonoBehaviour
{
	public MainControl MC;
	private void Start()
	{

	}
	private void OnGUI()
	{
		// Icon is 10% of screen height square, inset 3% from the top-left corner; GUIStyle.none
		// draws only the texture.
		if (GUI.Button(new Rect(Screen.height*0.03f, Screen.height*0.03f, Screen.height*0.1f, Screen.height*0.1f), MC.textIcon[0], GUIStyle.none))
		{
			MC.activeMainMenu();
		}
		// Transparent 0.15 by 0.2 screen-height area over the back icon, which gives a bigger tap
		// target.
		if (GUI.Button(new Rect(0, 0, Screen.height*0.15f, Screen.height*0.2f), string.Empty, GUIStyle.none))
		{
			MC.activeMainMenu();
		}

		// The icon shows animalBtn[0] while hijaiyahActive is true and animalBtn[1] otherwise.
		if (GUI.Button(new Rect(Screen.height * 0.15f, Screen.height * 0.02f, Screen.height * 0.11f, Screen.height * 0.11f), MC.hijaiyahActive ? MC.animalBtn[0] : MC.animalBtn[1], GUIStyle.none))
		{
			if (MC.hijaiyahActive)
			{
				MC.hijaiyahActive = false;
				for (int i = 0; i < MC.markerParent.Length; i++)
				{
					MC.markerParent[i].GetComponent<DefaultTrackableEventHandler>().changeAnimal();
				}
			}
			else
			{
				MC.hijaiyahActive = true;
				for (int i = 0; i < MC.markerParent.Length; i++)
				{
					MC.markerParent[i].GetComponent<DefaultTrackableEventHandler>().changeHijaiyah();
				}
			}
		}

		// Invisible wider area around the mode icon, running the same toggle.
		if (GUI.Button(new Rect(Screen.height * 0.15f, 0, Screen.height * 0.15f, Screen.height * 0.2f), string.Empty, GUIStyle.none))
		{
			if (MC.hijaiyahActive)
			{
				MC.hijaiyahActive = false;
				for (int i = 0; i < MC.markerParent.Length; i++)
				{
					MC.markerParent[i].GetComponent<DefaultTrackableEventHandler>().changeAnimal();
				}
			}
			else
			{
				MC.hijaiyahActive = true;
				for (int i = 0; i < MC.markerParent.Length; i++)
				{
					MC.markerParent[i].GetComponent<DefaultTrackableEventHandler>().changeHijaiyah();
				}
			}
		}

	}
}
