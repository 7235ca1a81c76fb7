/*
 * A tap shorter than 0.2 seconds of infoMenu.touchTime shows only child typeObj of hijaiyahParent,
 * sets the label to this object's name and plays its sound unless the name is Hamzah or Lam Alif.
 */
using UnityEngine;

public class selectHijayah : MonoBehaviour {

	public int typeObj;
	public TextMesh LatinHijaiyah;
	public Transform hijaiyahParent;
	private GameObject effect;
	public Transform createThis;
	public GameObject parentPos;
	
	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnMouseDown(){
		
	}

	void OnMouseUp(){
		if(infoMenu.touchTime<.2f){
			effect = Instantiate(createThis,parentPos.transform.position ,parentPos.transform.rotation) as GameObject;
			for(int i=0;i<30;i++){
				hijaiyahParent.GetChild(i).gameObject.SetActive(false);
			}
			// Turning the chosen child off recursively and then turning on only its root leaves it
			// visible with all its descendants off; hijaiyahParent needs at least 30 children.
			hijaiyahParent.GetChild(typeObj).gameObject.SetActiveRecursively(false);
			hijaiyahParent.GetChild(typeObj).gameObject.SetActive(true);

			if(hijaiyahParent.GetChild(typeObj).gameObject.name == "Dzal3D"){
				hijaiyahParent.GetChild(typeObj).GetChild(3).gameObject.SetActive(true);
			}
			LatinHijaiyah.text = name;
			if(name == "Hamzah" || name == "Lam Alif"){
				
			}else{
				audio.Play();
			}
		}
	}
}
