using UnityEngine;

/// <summary>
/// The iron shell on a rampart. tieBox (a child tagged "Steel" with a collider, so shells burst on
/// it) is shown while the iron-shell pickup lasts (Global.TieQiao) and, once GlobalTieQiao is
/// called, for the rest of the battle (Global.TieQiaoStateForGlobal, cleared by PropsManager.Start).
/// </summary>
public class PropTieQiao : MonoBehaviour
{
	public GameObject tieBox;

	void Update() {
		bool on = Global.Instance.TieQiao || Global.Instance.TieQiaoStateForGlobal;
		if (tieBox.activeSelf != on)
			tieBox.SetActive(on);
	}

	public void GlobalTieQiao() {
		Global.Instance.TieQiaoStateForGlobal = true;
		tieBox.SetActive(true);
	}
}
