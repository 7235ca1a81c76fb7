/*
 * Each frame turns the object so its forward axis points back along the ARCamera's view, keeping
 * the camera's up.
 */
using UnityEngine;

public class animalInfo : MonoBehaviour
{
	private Transform _transform;
	private Transform arCamera;
	
	private void Start()
	{
		arCamera = GameObject.Find("ARCamera").transform;
		_transform = transform;
	}

	private void Update()
	{
		_transform.LookAt(_transform.position + arCamera.rotation * Vector3.back, arCamera.rotation * Vector3.up);
	}
}
