using UnityEngine;
using System;

/// <summary>
/// The daily login reward panel, opened by the cover on the first start of a day. The reward
/// follows the count of days logged in one after another (back to day 1 after a missed day, the
/// seventh day repeating). Claiming grants it and shows it in the reward pop-up, whose Yes
/// closes this panel (HideLogic) and stores the login date and the count.
/// </summary>
public class UILogin : MonoBehaviour
{
	// The reward icon and count of each day in a row.
	private static readonly string[] rewardIco = { "diamond_small", "gold_small", "light_small_1", "gold_small", "diamond_small", "light_small_1", "gold_small" };
	private static readonly int[] rewardNum = { 20, 200, 5, 500, 10, 10, 1000 };

	public UISprite ico;
	public UILabel num;

	private int day;
	private bool claimed;

	void OnEnable() {
		day = 0;
		if (Global.Instance.LastLoginTime != string.Empty
			&& DateTime.Parse(Global.Instance.LastLoginTime).Date == DateTime.UtcNow.Date.AddDays(-1)) {
			day = Math.Min(Global.Instance.LoginAmount, rewardNum.Length - 1);
		}
		claimed = false;
		ico.spriteName = rewardIco[day];
		num.text = "x" + rewardNum[day];
	}

	private void OnLingQuCallback() {
		if (claimed) {
			return;
		}
		claimed = true;
		switch (rewardIco[day]) {
		case "gold_small":
			Global.Instance.GoldCount += rewardNum[day];
			break;
		case "diamond_small":
			Global.Instance.DiamondCount += rewardNum[day];
			break;
		default:
			Global.Instance.LightingCount += rewardNum[day];
			break;
		}
		UIManager.Instance.activenessBoundsGUI.SetActive(true);
		UIActivenessBounds.Instance.SetShow(rewardIco[day], rewardNum[day].ToString());
	}

	public void HideLogic() {
		gameObject.SetActive(false);
		Global.Instance.LoginAmount = day + 1;
		NetworkConnections.UpdateLoginTime();
	}
}
