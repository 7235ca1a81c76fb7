using UnityEngine;

public class positionText : MonoBehaviour {
	
	public Vector3 margin;					//arah posisi obj berdasarkan vector x,y,z nya
	public Vector3 marginHeight;
	public Camera cam;

	void Start () {											//script ini digunakan supaya obj berubah posisi menyesuaikan posisi di setiap resolusi layar handphone
		// Example: 1920x1080 with margin.x 0.5 and marginHeight.x 0.1 gives x 1068; margin.z is
		// depth from camera.
		transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width*margin.x+Screen.height*marginHeight.x,Screen.height*margin.y+Screen.height*marginHeight.y,margin.z));
	}
	
	void Update () {
	
	}
}
