/*
 * When BuyTiaoZhanCiShu runs, it hides this panel, the level-select screen and tankGUI, then opens
 * propGUI through UIManager.
 */
using UnityEngine;

public class UITiaoZhanCiShuBuZu : MonoBehaviour
{
    public UILevelSelect levelGUI;

    // Use this for initialization
	void Start ()
    {
	
	}

    void BuyTiaoZhanCiShu()
    {
        gameObject.SetActive(false);
        UIManager.Instance.levelSelectGUI.SetActive(false);
        UIManager.Instance.tankGUI.SetActive(false);
        UIManager.Instance.propGUI.SetActive(true);
    }
}
