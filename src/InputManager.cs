/*
 * Handles player input each frame while the hero is alive: mouse and keyboard in the Windows and
 * macOS editors, touch everywhere else. A click or touch that hits a "cibaota" collider opens the
 * tower GUI for that tower, but only when no NGUI object is hovered, the game GUI is showing and
 * the tower's top is inactive. In the editor, W, A, S and D also move the hero.
 */
using UnityEngine;


public class InputManager : MonoBehaviour
{
	private Ray ray;
	private RaycastHit hit;
	
	private void Start()
	{
		
	}

	private void Update()
	{
		// Once the hero's Hp reaches 0, all input is ignored.
		if(Hero.Instance.Hp <= 0)
		{
			return;
		}
		
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			Clicks();
		}
		else
		{
			Touches();
		}
	}
	
	private void Touches()
	{
		// Only the first touch is read, and only its Began phase acts; the Moved and Ended cases
		// do nothing.
		if(Input.touchCount > 0 && UICamera.hoveredObject == null && UIManager.Instance.gameGUI.activeSelf)
		{
			switch(Input.GetTouch(0).phase)
			{
				case TouchPhase.Began:
					ray = Camera.main.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
					if(Physics.Raycast(ray, out hit))
					{
						if(hit.collider.CompareTag("cibaota"))
						{
							// The tower's parent object holds the CiBaoTa component; the GUI opens
							// only while ciBaoTaTop is inactive.
							if(!hit.collider.transform.parent.GetComponent<CiBaoTa>().ciBaoTaTop.activeSelf)
							{
								NGUITools.SetActive(UIManager.Instance.ciBaoTaGUI, true);
								UIManager.Instance.ciBaoTaGUI.GetComponent<UICiBaoTa>().SetCiBaoTa(hit.collider.transform.parent.GetComponent<CiBaoTa>().ciBaoTaTop);
							}
						}
					}
					
					break;
				case TouchPhase.Moved:
					
					break;
				case TouchPhase.Ended:
				
					break;
			}
		}
	}
	
	private void Clicks()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(UICamera.hoveredObject == null && UIManager.Instance.gameGUI.activeSelf)
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit))
				{
					Debug.DrawLine(ray.origin, hit.point);
					
					if(hit.collider.CompareTag("cibaota"))
					{
						if(!hit.collider.transform.parent.GetComponent<CiBaoTa>().ciBaoTaTop.activeSelf)
						{
							NGUITools.SetActive(UIManager.Instance.ciBaoTaGUI, true);
							UIManager.Instance.ciBaoTaGUI.GetComponent<UICiBaoTa>().SetCiBaoTa(hit.collider.transform.parent.GetComponent<CiBaoTa>().ciBaoTaTop);
						}
					}
				}
			}
		}
		
		// The if-else chain lets one key act per frame, checked in the order A, D, W, S. MoveStop
		// runs only when none of them is held and one was released this frame.
		if(Input.GetKey(KeyCode.A))
		{
			Hero.Instance.MoveToLeft();
		}
		else if(Input.GetKey(KeyCode.D))
		{
			Hero.Instance.MoveToRight();
		}
		else if(Input.GetKey(KeyCode.W))
		{
			Hero.Instance.MoveToForward();
		}
		else if(Input.GetKey(KeyCode.S))
		{
			Hero.Instance.MoveToBack();
		}
		else if(Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.A))
		{
			Hero.Instance.MoveStop();
		}
	}
}
