/*
 * Shows either the gold or the diamond count in a label, chosen by the account field. Shared dirty
 * flags on Global trigger the refresh: OnEnable raises both, and Update redraws whenever either
 * flag is up.
 */
using UnityEngine;

public class UIAccount : MonoBehaviour
{
    public EnumData.Account account;
    public UILabel accountValue;

    void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }
        // Raising both flags makes every enabled display redraw on its next Update.
        Global.Instance.UpdateGoldShow = true;
        Global.Instance.UpdateDiamond = true;
    }

    void Start ()
    {
	
	}
	
	void Update ()
    {
        if (Global.Instance == null)
        {
            return;
        }
        // Either flag triggers AccountShow, so a Gold display also redraws when only the diamond
        // flag is up.
        if (Global.Instance.UpdateGoldShow)
        {
            AccountShow();
	    }
        if (Global.Instance.UpdateDiamond)
        {
            AccountShow();
        }
	}

    /// <summary>
    /// Clears only the flag for this display's own kind, then copies the matching count from Global
    /// into the label.
    /// </summary>
    void AccountShow()
    {
        switch (account)
        {
            case EnumData.Account.Gold:
                Global.Instance.UpdateGoldShow = false;
                accountValue.text = Global.Instance.GoldCount.ToString();
                break;
            case EnumData.Account.Diamond:
                Global.Instance.UpdateDiamond = false;
                accountValue.text = Global.Instance.DiamondCount.ToString();
                break;
            default:
                break;
        }
    }
}
