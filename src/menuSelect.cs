/*
 * Holds a MainControl reference; its Start, Update and OnMouseDown contain no statements.
 */
using UnityEngine;

public class menuSelect : MonoBehaviour {
	public MainControl MC;

	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnMouseDown(){

	}
}
