/*
 * Lays out a row of bottom icons, one per info object, using MC.textIcon from index 2. Tapping a
 * hidden item hides all the others, shows that item, plays its audio and sets LatinHijaiyah to
 * bacaHijaiyah[i]. Tapping the item already shown hides all items, shows the last bacaHijaiyah
 * entry and plays this object's own audio.
 */
using UnityEngine;

public class infoTambahan : MonoBehaviour
{
	public GameObject[] info;
	private string[] nameInfo;
	public string[] bacaHijaiyah;
	public TextMesh LatinHijaiyah;
	public Texture2D[] infoTexture;
	public MainControl MC;
	private void Start()
	{
		// MainControl is found by object name, which replaces any inspector-assigned value.
		MC = GameObject.Find("MainControl").GetComponent<MainControl>();
		nameInfo = new string[info.Length];
		for (int i = 0; i < nameInfo.Length; i++)
		{
			nameInfo[i] = info[i].name;
		}
	}
	private void Update()
	{

	}
	private void OnGUI()
	{
		for (int i = 0; i < info.Length; i++)
		{
			// Button i starts at x = i*0.15h + 0.01h, so 0.15h-square icons tile left to right.
			if (GUI.Button(new Rect(i*Screen.height*0.15f+Screen.height*0.01f, Screen.height * 0.845f, Screen.height*0.15f, Screen.height*0.15f), MC.textIcon[i+2], GUIStyle.none))
			{
				if (!info[i].activeInHierarchy)
				{
					for (int j = 0; j < info.Length;j++ )
					{
						info[j].SetActive(false);
					}
					info[i].SetActive(true);
					info[i].audio.Play();
					LatinHijaiyah.text = bacaHijaiyah[i];
				}
				else
				{
					for (int j = 0; j < info.Length; j++)
					{
						info[j].SetActive(false);
						LatinHijaiyah.text = bacaHijaiyah[bacaHijaiyah.Length-1];
					}
					audio.Play();
				}
			}
		}
	}
}
