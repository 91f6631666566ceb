/*
 * Fills a panel with the checked tank's name and the value LevelData.ZhanLiBuZuData holds for the
 * current level and that tank. It offers two exits that close the panel and open either the tank
 * screen or the prop screen, hiding level selection in both cases.
 */
using UnityEngine;

public class UIZhanLiBuZu : MonoBehaviour {

    public UILabel offerTank;
    public UILabel offerLevel;
    private int tempTankIndex;

    private void OnEnable()
    {
        // Maps each tank to its column in the data table, 0 to 5; an unlisted tank keeps the
        // previous column, which starts at 0.
        switch (Global.Instance.CurCheckedTank)
        {
            case EnumData.HeroTank.HuiXiong:
                tempTankIndex = 0;
                break;
            case EnumData.HeroTank.TianQi:
                tempTankIndex = 1;
                break;
            case EnumData.HeroTank.HuanYing:
                tempTankIndex = 2;
                break;
            case EnumData.HeroTank.HeJin:
                tempTankIndex = 3;
                break;
            case EnumData.HeroTank.FeiJi:
                tempTankIndex = 4;
                break;
            case EnumData.HeroTank.GangTieXia:
                tempTankIndex = 5;
                break;
        }

        offerTank.text = TankData.Instance.TankName(Global.Instance.CurCheckedTank);
        // Rows are indexed by level, columns by tank.
        offerLevel.text = LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, tempTankIndex].ToString();
    }

	void Start () {
	
	}
	
	void Update () {
	
	}

    private void OnTankFactoryCallback()
    {
        gameObject.SetActive(false);
        UIManager.Instance.tankGUI.SetActive(true);
        UIManager.Instance.propGUI.SetActive(false);
        UIManager.Instance.levelSelectGUI.SetActive(false);
    }

    private void OnContiuneCallback()
    {
        gameObject.SetActive(false);
        UIManager.Instance.propGUI.SetActive(true);
        UIManager.Instance.tankGUI.SetActive(false);
        UIManager.Instance.levelSelectGUI.SetActive(false);
    }
}
