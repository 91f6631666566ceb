/*
 * Handlers for three tank purchases: each resets the shown tank level to 1 and redraws uiTank for
 * the current tank, and only OnTianQiBuy also grants 288 diamonds.
 */
using UnityEngine;

public class UIRMBOpen : MonoBehaviour {
	public UITank uiTank;
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTianQiBuy() {
		Global.Instance.TankLevelForShow = 1;
		Global.Instance.DiamondCount += 288;
		uiTank.TankInfo(Global.Instance.CurShowTank);
	}
	
	void OnHuanYingBuy() {
		Global.Instance.TankLevelForShow = 1;
		uiTank.TankInfo(Global.Instance.CurShowTank);
	}
	
	void OnHeJinBuy() {
		Global.Instance.TankLevelForShow = 1;
		uiTank.TankInfo(Global.Instance.CurShowTank);
	}
}
