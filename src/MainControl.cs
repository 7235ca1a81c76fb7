/*
 * Switches the app's screens by enabling and disabling entries of myCam, and Menu3d, Menu4d,
 * MenuGame and WritingMenu call it when they are clicked. The main and game menus show the
 * AdMobAndroid banner and the other screens hide it. Every switch except activeMenuWriting plays
 * the click sound on child 0. Awake also saves a downloaded licence key, and OnGUI draws a mute
 * toggle.
 */
using UnityEngine;
using System.Collections;

public class MainControl : MonoBehaviour {

	/// <summary>
	/// These are the screen roots that the menu methods turn on and off; activeGameMenu and the
	/// writing methods use index 6, so the array needs at least seven entries.
	/// </summary>
	public GameObject[] myCam;

	private bool soundOn;

	public Texture2D[] textIcon;

	private int adsCount;
	public Texture2D[] soundT;
	public bool loadingAR;
	/// <summary>
	/// Each entry must have a Vuforia DefaultTrackableEventHandler, because Update calls it when
	/// the A key swaps what the markers show.
	/// </summary>
	public GameObject[] markerParent;

	public Texture2D[] animalBtn;
	public bool hijaiyahActive = true;

	private string unitid;
	

	void Awake(){
		StartCoroutine(getAppLicenceKey());
	}
	
	IEnumerator getAppLicenceKey(){
		WWW getAppLicence = new WWW("http://app-server.example/alfabetcars/getSerialVHijaiyah.php");
		yield return getAppLicence;
		// A failed or empty reply leaves any key saved by an earlier run as it was.
		if(getAppLicence.error == null && getAppLicence.text != ""){
			PlayerPrefs.SetString("appLicenceKey",getAppLicence.text);
		}
	}
	
	void Start () {
		// Random.Range with ints leaves out the upper bound, so ix is 0 to 3; a 2 or 3 picks the
		// first unit and a 0 or 1 the second, which is an even split.
		int ix = Random.Range(0,4);
		if(ix>=2){
			unitid = "YOUR_BANNER_AD_UNIT_ID_1";
		}else{
			unitid="YOUR_BANNER_AD_UNIT_ID_2";
		}
		AdMobAndroid.init(unitid);
		AdMobAndroid.createBanner(AdMobAndroidAd.Banner,AdMobAdPlacement.BottomCenter);
		audio.volume=1f;
		soundOn=true;
		activeMainMenu();
	}

	void Update () {	
		if(Input.GetKeyDown(KeyCode.A))
		{

			if(hijaiyahActive){
				hijaiyahActive = false;
				for(int i=0;i<markerParent.Length;i++)
				{
					markerParent[i].GetComponent<Vuforia.DefaultTrackableEventHandler>().changeAnimal();
				}
			}else{
				hijaiyahActive = true;
				for(int i=0;i<markerParent.Length;i++)
				{
					markerParent[i].GetComponent<Vuforia.DefaultTrackableEventHandler>().changeHijaiyah();
				}
			}
		}
	}

	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width-Screen.height *.11f,(Screen.height *.025f),Screen.height *.08f,Screen.height *.08f),soundOn== true ?  soundT[0] : soundT[1],GUIStyle.none)){
			if(soundOn){
				soundOn = false;
				audio.volume = 0;
			}else{
				soundOn = true;
				audio.volume = 1f;
			}
			transform.GetChild(0).audio.Play();
		}
		// This is an invisible square, 0.2 screen heights wide, that encloses the icon and gives
		// the same mute toggle; on a 1600x1000 screen it spans x 1400 to 1600, and the icon spans
		// 1490 to 1570.
		if(GUI.Button(new Rect(Screen.width-Screen.height *.2f,0,Screen.height *.2f,Screen.height *.2f),"",GUIStyle.none)){
			if(soundOn){
				soundOn = false;
				audio.volume = 0;
			}else{
				soundOn = true;
				audio.volume = 1f;
			}
			transform.GetChild(0).audio.Play();
		}
	}

	public void activeARMenu(){
		AdMobAndroid.hideBanner(true);
		print("activeARMenu");
		transform.GetChild(0).audio.Play();
		myCam[0].SetActive(true);
		myCam[1].SetActive(true);
		myCam[2].SetActive(false);
		myCam[3].SetActive(false);
		myCam[4].SetActive(false);
	}

	public void activeViewMenu(){
		print("viewmenuu");
		AdMobAndroid.hideBanner(true);
		transform.GetChild(0).audio.Play();
		myCam[0].SetActive(false);
		myCam[1].SetActive(false);
		myCam[3].SetActive(false);
		myCam[2].SetActive(true);
		myCam[4].SetActive(false);
	}

	public void activeMainMenu(){

		print("mainmenu");
		AdMobAndroid.hideBanner(false);
		AdMobAndroid.createBanner(AdMobAndroidAd.Banner,AdMobAdPlacement.BottomCenter);
		AdMobAndroid.refreshAd();
		transform.GetChild(0).audio.Play();
		myCam[0].SetActive(false);
		myCam[1].SetActive(false);
		myCam[2].SetActive(false);
		myCam[3].SetActive(true);
		myCam[4].SetActive(false);
	}
	public void activeGameMenu(){
		print("gamemenu");
		AdMobAndroid.hideBanner(false);
		AdMobAndroid.createBanner(AdMobAndroidAd.Banner,AdMobAdPlacement.BottomCenter);
		AdMobAndroid.refreshAd();
		transform.GetChild(0).audio.Play();
		myCam[0].SetActive(false);
		myCam[1].SetActive(false);
		myCam[2].SetActive(false);
		myCam[3].SetActive(false);
		myCam[6].SetActive(false);
		myCam[4].SetActive(true);
	}

	public void activeMenuWriting(){
		print("writingmenu");
		AdMobAndroid.hideBanner(true);
		myCam[5].SetActive(true);
		myCam[6].SetActive(false);
	}

	public void activeWritingHijaiyah(){
		print("writehijaiyah");
		AdMobAndroid.hideBanner(true);
		transform.GetChild(0).audio.Play();
		myCam[5].SetActive(false);
		myCam[6].SetActive(true);
	}
}
