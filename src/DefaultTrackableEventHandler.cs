using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// The AR marker's script. Its first child is the letter model, its second the animal model.
	/// </summary>
	public class DefaultTrackableEventHandler : MonoBehaviour
	{
		public void changeAnimal()
		{
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
		}

		public void changeHijaiyah()
		{
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(false);
		}
	}
}
