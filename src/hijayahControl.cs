/*
 * Its Start and Update callbacks are empty, so it does nothing.
 */
using UnityEngine;

public class hijayahControl : MonoBehaviour
{
	private void Start()
	{

	}

	private void Update()
	{
	}
}
