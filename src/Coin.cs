using UnityEngine;

/// <summary>
/// A coin Boss01 drops: worth 10 (gold), 5 (silver) or 1 (copper) of the battle's gold, counted when
/// it is made. It flies to the HUD's gold icon (tagged CoinPoint) and is gone when it arrives, or at
/// once when the icon is not shown.
/// </summary>
public class Coin : MonoBehaviour
{
	public EnumData.CoinKind coinKind;

	void Awake() {
		if (coinKind == EnumData.CoinKind.GoldCoin) {
			Global.Instance.CurGolds += 10;
		} else if (coinKind == EnumData.CoinKind.SilverCoin) {
			Global.Instance.CurGolds += 5;
		} else {
			Global.Instance.CurGolds += 1;
		}
	}

	void Update() {
		GameObject point = GameObject.FindGameObjectWithTag(TagData.tag_CoinPoint);
		if (point == null || Vector3.Distance(transform.position, point.transform.position) < 0.5f) {
			Destroy(gameObject);
			return;
		}
		transform.position = Vector3.Lerp(transform.position, point.transform.position, 5 * Time.deltaTime);
	}
}
