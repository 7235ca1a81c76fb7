/*
 * Holds the Animator's "bite" flag true while this collider is pressed, clearing it on release or
 * exit.
 */
using UnityEngine;

public class biteAction : MonoBehaviour
{
	private Animator Anim;
	private void Start()
	{
		Anim = GetComponent<Animator>();
	}
	
	private void OnMouseDown()
	{
		Anim.SetBool("bite", true);
	}
	private void OnMouseUp()
	{
		Anim.SetBool("bite", false);
	}
	private void OnMouseExit()
	{
		Anim.SetBool("bite", false);
	}
}
