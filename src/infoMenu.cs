/*
 * Spins CylinderMenu about its Y axis with one-finger horizontal drags inside a strip near the
 * bottom-middle of the screen. Update turns the change in finger position between frames into
 * jarakMove. Each frame it then eases jarakMove.x toward zero and rotates the menu by -x/10
 * degrees, so a swipe keeps coasting after release. Holding F turns the menu a fixed 1 degree per
 * frame. OnGUI draws back buttons that call MC.activeMainMenu.
 */
using UnityEngine;

public class infoMenu : MonoBehaviour
{
	public MainControl MC;
	public Transform CylinderMenu;
	public static float touchTime;
	private Vector2 TouchMove = Vector2.zero;
	private Vector2 jarakMove = Vector2.zero;
	private Vector2 TouchMove2 = Vector2.zero;
	private Vector2 jarakMove2 = Vector2.zero;
	private bool moveObj = true;
	private bool moveObj2 = true;
	private float slide;
	private Vector2 TouchBegin = Vector2.zero;
	private bool FInsideList;
	private bool FInsideList2;
	private Rect boxs;
	private Rect boxs2;
	private void Start()
	{
		
	}
	
	private void Update()
	{
		if (Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			// Rechecked every frame, so a finger that leaves the strip stops feeding new deltas.
			FInsideList = IsTouchInside(touch.position);
			// Static: seconds of single-finger contact, shared by all instances. It resets
			// when a touch begins inside the strip.
			touchTime += Time.deltaTime;
		}
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if(FInsideList)
				{
					// A new touch inside the strip stops any leftover spin.
					jarakMove = Vector2.zero;
					touchTime = 0;
				}
			}
		}
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if (FInsideList == true)
				{
				// On the first Moved frame of a gesture, TouchBegin is seeded here so the first
				// delta isn't taken from a stale position; moveObj resets on Ended.
				if (moveObj)
				{
					moveObj = false;
					TouchBegin = Input.GetTouch(0).position;
				}
				TouchMove = Input.GetTouch(0).position;
				// Example: a finger moving from x=300 to x=320 gives jarakMove.x = 20, which
				// rotates the menu by -2 degrees that frame.
				jarakMove = -(TouchBegin - TouchMove);
				TouchBegin = Input.GetTouch(0).position;
				}
			}
		}
		
		
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				moveObj = true;
			}
		}
		if (Input.GetKey(KeyCode.F))
		{
			CylinderMenu.Rotate(0, -1, 0);
		}

		// At 1080 px height and 60 fps the lerp factor is about 1.08/60 ≈ 0.018, so roughly 1.8%
		// of the spin is lost each frame.
		jarakMove.x = Mathf.Lerp(jarakMove.x, 0, Screen.height * 0.001f * Time.deltaTime);
		CylinderMenu.Rotate(0, -jarakMove.x / 10, 0);
	}
	private void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.height*0.03f, Screen.height*0.03f, Screen.height * 0.1f,Screen.height * 0.1f), MC.textIcon[0], GUIStyle.none))
		{
			MC.activeMainMenu();
		}
		if (GUI.Button(new Rect(0, 0, Screen.height*0.2f, Screen.height*0.2f), string.Empty, GUIStyle.none))
		{
			MC.activeMainMenu();
		}
	}
	private bool IsTouchInside(Vector2 TouchPos)
	{
		// Touch y counts up from the bottom and GUI y counts down from the top, so y is flipped
		// before the test.
		Vector2 REALPOS = new Vector2(TouchPos.x, Screen.height - TouchPos.y);
		// The strip is 0.86 screen heights wide, centred horizontally, and spans 70% to 84% of the
		// height from the top.
		boxs = new Rect(Screen.width*0.5f -(Screen.height*0.43f), Screen.height*0.7f, Screen.height * 0.86f, Screen.height * 0.14f);
		return boxs.Contains(REALPOS);
	}
	private bool IsTouchInside2(Vector2 TouchPos)
	{
		Vector2 REALPOS = new Vector2(TouchPos.x, Screen.height - TouchPos.y);
		boxs = new Rect(Screen.width * 0.5f -(Screen.height * 0.43f), Screen.height*0.7f, Screen.height * 0.86f, Screen.height * 0.14f);
		return boxs.Contains(REALPOS);
	}
}
