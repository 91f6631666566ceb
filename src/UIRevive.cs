/*
 * Revive prompt that pauses the game while it is enabled and drains a bar from full to empty,
 * ending the run as a failure if nothing is chosen in time. Its Buy button, bound in Awake,
 * revives for free, revives for a diamond price that doubles, or opens the shop when diamonds fall
 * short. Opening the shop freezes the bar until the close button ends the run. The first showing
 * runs a guide step that lifts the button above a dark overlay and stops the countdown.
 */
using UnityEngine;

public class UIRevive : MonoBehaviour {

	public GameObject blackBgForGuide;
	
	public UISprite reviveButton01;
	public UILabel reviveButton02;

	public GameObject uiBg;
	
	public UISprite reviveBar;	
	/// <summary>
	/// Drain per second of the bar's fill, so a full bar empties in 5 seconds.
	/// </summary>
	private float speed = 0.2f;
	
	public GameObject Ico;
	
	
	public GameObject closeButton;
	
	/// <summary>
	/// Set when the shop was opened for want of diamonds; while true, Update stops the countdown.
	/// </summary>
	public bool m_isOpenShopUI;
	void Awake() {
		GameObject myReviveBuy  = GameObject.Find("UI Root/Camera/Panel_Revive/Buy");
		UIEventListener.Get(myReviveBuy).onClick = OnRevive;
	}
	
	
	void OnEnable() {
		m_isOpenShopUI = false;
		
		//@新手引导金元宝复活
		if (!Global.Instance.Guide_Revive) {
			Global.Instance.Guide_Revive = true;
			blackBgForGuide.SetActive(true);
			// Depths 70 and 71 put the button above blackBgForGuide; OnDisable puts them back to
			// 16 and 17.
			reviveButton01.depth = 70;
			reviveButton02.depth = 71;
			reviveButton02.text = "Free Revive";
			reviveButton02.transform.localPosition = new Vector3(-70, reviveButton02.transform.localPosition.y, 0);
			Ico.SetActive(false);
			UIGuide.Instance.jiantouForRevive.SetActive(true);
			
		} else {
			if (Global.Instance.FreeRevive > 0) {
				reviveButton02.text = "Free Revive";
				reviveButton02.transform.localPosition = new Vector3(-70, reviveButton02.transform.localPosition.y, 0);
				Ico.SetActive(false);
			} else {
				Ico.SetActive(true);
				// The count rises each time a paid price is shown, whether or not it is paid, so
				// the price doubles per showing: the first is 2^1*10 = x20, then x40, then x80.
				Global.Instance.CurReviveTimes++;
				reviveButton02.text = "x" + (Mathf.Pow(2,Global.Instance.CurReviveTimes) * 10).ToString();
				reviveButton02.transform.localPosition = new Vector3(-19, reviveButton02.transform.localPosition.y, 0);
			}
		}
		uiBg.GetComponent<UIPanel>().alpha = 0.5f;
		NGUITools.SetActive(uiBg, true);
		
		Global.Instance.GamePause = true;
		// A shop opened for want of diamonds left the bar hidden and the close button shown.
		NGUITools.SetActive(reviveBar.gameObject, true);
		NGUITools.SetActive(closeButton, false);
		reviveBar.fillAmount = 1;
	} 
	
	void OnDisable () {
		uiBg.GetComponent<UIPanel>().alpha = 1;
		NGUITools.SetActive(uiBg, false);
		Global.Instance.GamePause = false;
		
		if (blackBgForGuide.activeSelf) {
			blackBgForGuide.SetActive(false);
			reviveButton01.depth = 16;
			reviveButton02.depth = 17;
			UIGuide.Instance.jiantouForRevive.SetActive(false);
		}
	
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//引导阶段不走
		if (blackBgForGuide.activeSelf) {
			return;
		}
		
		
		if (m_isOpenShopUI) {
			return;
		}
		
		reviveBar.fillAmount -= speed * Time.deltaTime;
		if (reviveBar.fillAmount <= 0) {
			NGUITools.SetActive(gameObject, false);
			if (Global.Instance.GameingA) {
				Global.Instance.GameOver = true;
				Global.Instance.overKind = EnumData.OverKind.Fail;
			}
		}
	}
	
	void OnClick() {
		// Each click on the panel takes a fifth of the bar, which is one second of countdown at
		// speed 0.2.
		reviveBar.fillAmount -= 0.2f;
	}
	
	
	void OnRevive(GameObject button) {
		
		// The label text decides the revive path, so it must match the strings set in OnEnable
		// exactly. The guide's revive is a gift and uses up no free revive.
		if (reviveButton02.text == "Free Revive") {
			if (!blackBgForGuide.activeSelf)
				Global.Instance.FreeRevive--;
			Global.Instance.reviveHero = true;
			NGUITools.SetActive(gameObject, false);
		} else {
			// Uses the same 2^CurReviveTimes*10 as the label, so the charge equals the price
			// shown.
			if (Global.Instance.DiamondCount >= Mathf.Pow(2,Global.Instance.CurReviveTimes)*10) {
				Global.Instance.DiamondCount -= (int)Mathf.Pow(2,Global.Instance.CurReviveTimes)*10;
				Global.Instance.reviveHero = true;
				NGUITools.SetActive(gameObject, false);
			} else {
				//出商店界面，并关闭 reviveBar
				UIManager.Instance.shopGUI.SetActive(true);
				NGUITools.SetActive(reviveBar.gameObject, false);
				
				m_isOpenShopUI = true;
				
				NGUITools.SetActive(closeButton, true);
			}
		}
	}
	
	
	void closeButton_CallBack() {
		NGUITools.SetActive(gameObject, false);
		if (Global.Instance.GameingA) {
			Global.Instance.GameOver = true;
			Global.Instance.overKind = EnumData.OverKind.Fail;
		}
	}
}
