/*
 * Runs the stage-select screen of 45 stages in three groups of 15. Awake wires every stage button
 * and the tank button. OnEnable shows one of two one-time guides or a random sale tip, then checks
 * the highest unlocked stage and redraws flags and button sprites from
 * Global.Instance.UnLockLevel. A tap on a stage moves the check through SelectLevel and
 * CheckedIco, which write CurCheckedLevel and the reward text; a second tap on the checked button
 * runs the start checks. Each way out plays the exit animation on down, left and right and swaps
 * screens through UIManager 0.3 s later.
 */
using UnityEngine;

public class UILevelSelect : MonoBehaviour {
    public GameObject selectLevelButton;//选中了那个按钮
    public GameObject blackBgForGuide;
    public GameObject blackBgForGuide01;
    public GameObject guideLabel;
    public UISprite startButton;
    public UISprite upButton01;
    public UISprite upButton02;
    public UILabel upButton03;
    public UILabel upButton04;
    public UIPanel level;
    public GameObject levelbuttonGuide;

    public GameObject tishi;
    public GameObject tishiJianTou;
    public UILabel tishiLabel;
    public GameObject activenessGanTanHao;

    public GameObject up;
    public GameObject down;
    public GameObject left;
    public GameObject right;

    public GameObject[] levelTag;//关卡旗帜
    public UISprite[] levelButtons;//关卡图标
    public GameObject checkedSmall;
    public GameObject checkedBig;

    public UILabel tankName;
    public UILabel levelAltas;//大关
    public UILabel levelVal;//小关
    public UILabel levelAbout;//关卡奖励
    public UISprite boundIco;//关卡奖励小icon
    /// <summary>
    /// Copy of Global.Instance.UnLockLevel, the highest unlocked zero-based stage index; it splits
    /// unlocked stages from locked ones.
    /// </summary>
    private int temp;

    /// <summary>
    /// Column of LevelData.ZhanLiBuZuData for the checked tank, set in OnLevelSelectStartCallback.
    /// </summary>
    private int tempTankIndex;

    /// <summary>
    /// Button paths end in the stage number. Group 1 holds Level01 to Level15, group 2 holds
    /// Level16 to Level30 and group 3 holds Level31 to Level45.
    /// </summary>
    private string levelName01 = "UI Root/Camera/Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas01/LevelButtons/Level";
    private string levelName02 = "UI Root/Camera/Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas02/LevelButtons/Level";
    private string levelName03 = "UI Root/Camera/Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas03/LevelButtons/Level";

    void Awake()
    {
        // GameObject.Find only returns active objects, so all three groups must be active in the
        // scene when Awake runs.
        for (int i = 0; i < 15; i++)
        {
            // Stages 1 to 9 need a leading zero: i = 8 gives Level09 and i = 9 gives Level10.
            if (i < 9)
            {
                GameObject levelButton = GameObject.Find(levelName01 + "0"+(i + 1).ToString());
                UIEventListener.Get(levelButton).onClick = OnLevelCallback;
                
            }
            else
            {
                GameObject levelButton = GameObject.Find(levelName01 + (i + 1).ToString());
                UIEventListener.Get(levelButton).onClick = OnLevelCallback;
            }
        }
        for (int i = 0; i < 15; i++)
        {
            GameObject levelButton = GameObject.Find(levelName02 + (i + 16).ToString());
            UIEventListener.Get(levelButton).onClick = OnLevelCallback;
        }
        for (int i = 0; i < 15; i++)
        {
            GameObject levelButton = GameObject.Find(levelName03 + (i + 31).ToString());
            UIEventListener.Get(levelButton).onClick = OnLevelCallback; 
        }

        GameObject tankButton = transform.FindChild("Container/Container_right/ButtonTank").gameObject;
        UIEventListener.Get(tankButton).onClick = OnTankCallback;
    }
    void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }
        UIManager.Instance.gameGUI.SetActive(false);
        // Each guide flag is set as soon as its guide starts, so each guide shows once. The second
        // guide waits until UnLockLevel is exactly 2.
        if (!Global.Instance.Guide_Level01_start)
        {
            Global.Instance.Guide_Level01_start = true;
            blackBgForGuide.SetActive(true);
            levelbuttonGuide.SetActive(true);
            blackBgForGuide01.SetActive(true);
            UIManager.Instance.accountGuideBg.SetActive(true);
            // Changes draw order for the guide. OnDisable puts back 7 for the start button and 4
            // for the stage panel.
            startButton.depth = 70;
            level.depth = 6;
            guideLabel.SetActive(false);
            UIGuide.Instance.jiantouForSelectStart.SetActive(true);
        }
        else if (!Global.Instance.Guide_Level02_up && Global.Instance.UnLockLevel == 2)
        {
            Global.Instance.Guide_Level02_up = true;
            blackBgForGuide.SetActive(true);
            guideLabel.SetActive(true);
            UIManager.Instance.accountGuideBg.SetActive(true);
            // OnDisable puts these depths back to 25 to 28.
            upButton01.depth = 70;
            upButton02.depth = 71;
            upButton03.depth = 72;
            upButton04.depth =73;
           
            UIGuide.Instance.jiantouForSelectUp.SetActive(true);
        }
        else if(Random.Range(0,10)<2)
        {
            // Random.Range(0, 10) on ints returns 0 to 9, so the tip shows on 2 in 10 enables.
            // Range(0, 3) picks one of the three texts.
            tishiJianTou.SetActive(true);
            tishi.SetActive(true);
            int randomNumber = Random.Range(0,3);
            switch (randomNumber)
            {
                case 0:
                    tishiLabel.text = "Bargains! Get Ghost tank by charging 300 diamonds for the first time!";
                    break;
                case 1:
                    tishiLabel.text = "Surprise! 70% discount for item packages!";
                    break;
                case 2:
                    tishiLabel.text = "Big sale! Get 500 extra ones by charging 1800 diamonds for the first time!";
                    break;
            }
            // HideTiShi clears the tip after 6 s; OnDisable also clears it if the screen closes
            // first.
            Invoke("HideTiShi",6f);
        }
        else
        {
            tishi.SetActive(false);
        }

        NGUITools.SetActive(UIManager.Instance.AccountGUI, true);
        down.SetActive(true);
        left.SetActive(true);
        right.SetActive(true);
        tankName.text = Global.Instance.TankNameForCheck;
        // Opening the screen always checks the highest unlocked stage, replacing any earlier
        // CurCheckedLevel. RefreshShow keeps the current one instead.
        temp = Global.Instance.UnLockLevel;
        CheckedIco(temp);
        for (int i = 0; i < levelTag.Length; i++)
        {
            // A flag shows for each stage up to and including UnLockLevel.
            if (i <= temp)
            {
                NGUITools.SetActive(levelTag[i], true);
            }
            else
            {
                NGUITools.SetActive(levelTag[i], false);
            }
        }
        for (int i = 0; i < levelButtons.Length; i++)
        {
            if (i<= temp )
            {
                // Every fifth stage (index 4, 9, 14 and so on) is a boss stage with its own open
                // and closed sprites.
                if ((i + 1) % 5 == 0)
                {
                    levelButtons[i].spriteName = "level_boss_open";
                }
                else 
                {
                    levelButtons[i].spriteName = "level_2";
                }
            }
            else if ((i+1)%5 == 0)
            {
                levelButtons[i].spriteName = "level_boss_close";
            }
            else
            {
                levelButtons[i].spriteName = "level_lock";
            }
            if(i == Global.Instance.UnLockLevel && (i + 1)%5 != 0)
            {
                levelButtons[i].spriteName = "level_2"; 
            }
        }

        for (int i = 0; i < 5; i++)
        {
            // The mark shows once CurActiveness reaches (LingquBoundsLevel + 1) * 20; with
            // LingquBoundsLevel 1 that is 40.
            if (Global.Instance.CurActiveness >= (Global.Instance.LingquBoundsLevel + 1) * 20)
            {
                activenessGanTanHao.SetActive(true);
            }
            else
            {
                activenessGanTanHao.SetActive(false);
            }
        }
    }
    private void HideTiShi()
    {
        tishi.SetActive(false);
        tishiJianTou.SetActive(false);
    }
    void OnDisable()
    {
        // The undo runs only if a guide was shown, because only the two guide branches of OnEnable
        // turn on blackBgForGuide. It also needs UIGuide.Instance to exist.
        if (blackBgForGuide.activeSelf && UIGuide.Instance)
        {
            blackBgForGuide.SetActive(false);
            levelbuttonGuide.SetActive(false);
            blackBgForGuide01.SetActive(false);
            startButton.depth = 7;
            upButton01.depth = 25;
            upButton02.depth = 26;
            upButton03.depth = 27;
            upButton04.depth = 28;
            level.depth = 4;
            // accountGuideBg is left on while the tank screen is active.
            if (!UIManager.Instance.tankGUI.activeSelf)
            {
                UIManager.Instance.accountGuideBg.SetActive(false);
            }
            UIGuide.Instance.jiantouForSelectStart.SetActive(false);
            UIGuide.Instance.jiantouForSelectUp.SetActive(false); 
        }
        tishiJianTou.SetActive(false);
        tishi.SetActive(false);
    }
	// Use this for initialization
	void Start () {
	}
    /// <summary>
    /// Redraws flags and sprites like OnEnable does, but rechecks CurCheckedLevel instead of
    /// UnLockLevel and shows no guide or tip.
    /// </summary>
    public void RefreshShow()
    {
        tankName.text = Global.Instance.TankNameForCheck;
        temp = Global.Instance.UnLockLevel;
        CheckedIco(Global.Instance.CurCheckedLevel);
        for (int i = 0; i < levelTag.Length; i++)
        {
            if (i <= temp)
            {
                NGUITools.SetActive(levelTag[i], true);
            }
            else
            {
                NGUITools.SetActive(levelTag[i], false);
            }
        }
        for (int i = 0; i < levelButtons.Length; i++)
        {
            if (i <= temp)
            {
                if ((i + 1) % 5 == 0)
                {
                    levelButtons[i].spriteName = "level_boss_open";
                }
                else
                {
                    levelButtons[i].spriteName = "level_2";
                }
            }
            else if ((i + 1) % 5 == 0)
            {
                levelButtons[i].spriteName = "level_boss_close";
            }
            else
            {
                levelButtons[i].spriteName = "level_lock";
            }
            if (i == Global.Instance.UnLockLevel && (i + 1) % 5 != 0)
            {
                levelButtons[i].spriteName = "level_2";
            }
        }

    }

    void OnLevelCallback(GameObject _button)
    {
        // Maps the name LevelNN to index NN - 1, so Level16 selects 15. A name outside the list
        // does nothing in the switch but still reaches the checks below.
        switch (_button.name)
        {
            case "Level01":
                SelectLevel(0);
                break;
            case "Level02":
                SelectLevel(1);
                break;
            case "Level03":
                SelectLevel(2);
                break;
            case "Level04":
                SelectLevel(3);
                break;
            case "Level05":
                SelectLevel(4);
                break;
            case "Level06":
                SelectLevel(5);
                break;
            case "Level07":
                SelectLevel(6);
                break;
            case "Level08":
                SelectLevel(7);
                break;
            case "Level09":
                SelectLevel(8);
                break;
            case "Level10":
                SelectLevel(9);
                break;
            case "Level11":
                SelectLevel(10);
                break;
            case "Level12":
                SelectLevel(11);
                break;
            case "Level13":
                SelectLevel(12);
                break;
            case "Level14":
                SelectLevel(13);
                break;
            case "Level15":
                SelectLevel(14);
                break;
            case "Level16":
                SelectLevel(15);
                break;
            case "Level17":
                SelectLevel(16);
                break;
            case "Level18":
                SelectLevel(17);
                break;
            case "Level19":
                SelectLevel(18);
                break;
            case "Level20":
                SelectLevel(19);
                break;
            case "Level21":
                SelectLevel(20);
                break;
            case "Level22":
                SelectLevel(21);
                break;
            case "Level23":
                SelectLevel(22);
                break;
            case "Level24":
                SelectLevel(23);
                break;
            case "Level25":
                SelectLevel(24);
                break;
            case "Level26":
                SelectLevel(25);
                break;
            case "Level27":
                SelectLevel(26);
                break;
            case "Level28":
                SelectLevel(27);
                break;
            case "Level29":
                SelectLevel(28);
                break;
            case "Level30":
                SelectLevel(29);
                break;
            case "Level31":
                SelectLevel(30);
                break;
            case "Level32":
                SelectLevel(31);
                break;
            case "Level33":
                SelectLevel(32);
                break;
            case "Level34":
                SelectLevel(33);
                break;
            case "Level35":
                SelectLevel(34);
                break;
            case "Level36":
                SelectLevel(35);
                break;
            case "Level37":
                SelectLevel(36);
                break;
            case "Level38":
                SelectLevel(37);
                break;
            case "Level39":
                SelectLevel(38);
                break;
            case "Level40":
                SelectLevel(39);
                break;
            case "Level41":
                SelectLevel(40);
                break;
            case "Level42":
                SelectLevel(41);
                break;
            case "Level43":
                SelectLevel(42);
                break;
            case "Level44":
                SelectLevel(43);
                break;
            case "Level45":
                SelectLevel(44);
                break;
        }
        // Buttons are compared by name. A tap on a locked stage, which left the check where it
        // was, is not counted. A second tap on the same button starts the currently checked
        // stage, and a tap on a different one only moves the selection.
        if (_button.name != "Level" + (Global.Instance.CurCheckedLevel + 1).ToString("00"))
        {
            return;
        }
        // The first accepted tap only records the button. Nothing in this class clears
        // selectLevelButton, so on a later visit a tap on the last recorded button starts at once
        // if that stage is the one checked.
        if (selectLevelButton == null)
        {
            selectLevelButton = _button;
        }
        else if (_button.name == selectLevelButton.name)
        {
            OnLevelSelectStartCallback();
        }
        else
        {
            selectLevelButton = _button;
        }
    }
    
    public void CheckedIco(int _level)
    {
        // Boss stages get the big marker and others the small one; both branches store _level as
        // CurCheckedLevel.
        if ((_level + 1) % 5 == 0)
        {
            checkedBig.SetActive(true);
            checkedSmall.SetActive(false);
            checkedBig.transform.position = levelButtons[_level].transform.position;
            Global.Instance.CurCheckedLevel = _level;
        }
        else
        {
            checkedBig.SetActive(false);
            checkedSmall.SetActive(true);
            checkedSmall.transform.position = levelButtons[_level].transform.position;
            Global.Instance.CurCheckedLevel = _level;
        }
        // Remaining attempts are MaxPassNumber minus GetCurrentPassNumber, floored at 0, so 5 and
        // 3 give "2Times". When none are left, NGUI's [ff0000] tag draws the number in red.
        if (Global.Instance.MaxPassNumber(_level) > Global.Instance.GetCurrentPassNumber(_level))
        {
            levelAbout.text = "\nRewards：          x " + Global.Instance.BoundCount(_level) + "\n\nThe rest today：" + Mathf.Max(0, Global.Instance.MaxPassNumber(_level) - Global.Instance.GetCurrentPassNumber(_level)) + "Times";
        }
        else
        {
            levelAbout.text = "\nRewards：         x " + Global.Instance.BoundCount(_level) + "\n\nThe rest today：[ff0000]" + Mathf.Max(0, Global.Instance.MaxPassNumber(_level) - Global.Instance.GetCurrentPassNumber(_level)) + "Times";
        }

        // The icon follows the BoundKind text; any other text leaves the previous sprite in place.
        if (Global.Instance.BoundKind(_level) == "Gold coins")
        {
            boundIco.spriteName = "gold_small";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "Diamonds")
        {
            boundIco.spriteName = "diamond_small";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "Impregnable bulwark")
        {
            boundIco.spriteName = "tq";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "Super shell")
        {
            boundIco.spriteName = "cjdd";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "Bomber group")
        {
            boundIco.spriteName = "hzj";
            boundIco.MakePixelPerfect();
        }

        // Stage number within its group: _level 16 shows 2 and the name. _level 29 gives 30 % 15 =
        // 0, so the else branch writes 15, with no space before the name.
        if((_level + 1) % 15 != 0)
        {
            levelVal.text = (_level + 1) % 15 + " " + LevelData.levelName[_level];
        }
        else
        {
            levelVal.text = "15" + LevelData.levelName[_level];
        }
        // For _level 45 or above the group label keeps its old text.
        if (_level < 15)
        {
            levelAltas.text = "Level task：1-";
        }
        else if (_level < 30)
        {
            levelAltas.text = "Level task：2-";
        }
        else if (_level < 45)
        {
            levelAltas.text = "Level task：3-";
        }
    }
    void SelectLevel(int _level)
    {
        // Only stages up to UnLockLevel can be checked.
        if (_level <= Global.Instance.UnLockLevel)
        {
            CheckedIco(_level);
        }
    }
    void OnLevelSelectBackCallback()
    {
        // The screen swap waits 0.3 s after the Begin calls start on down, left and right.
        Invoke("HideSelfForCover", 0.3f);
        down.GetComponent<ToolsUIDestoryAnimation>().Begin();
        left.GetComponent<ToolsUIDestoryAnimation>().Begin();
        right.GetComponent<ToolsUIDestoryAnimation>().Begin();
    }
    void OnLevelSelectStartCallback()
    {
        // Maps the checked tank to its column in ZhanLiBuZuData. A tank not listed here keeps the
        // column from the previous call, or 0 on the first call.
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
        // Checks run in order: attempts used up first, then the tank level against the stage's
        // required value. Only when both pass does the screen leave for the prop screen.
        if(Global.Instance.MaxPassNumber(Global.Instance.CurCheckedLevel) <= Global.Instance.GetCurrentPassNumber(Global.Instance.CurCheckedLevel))
        {
            UIManager.Instance.tiaoZhanCiShuBuZuGUI.SetActive(true);
        }
        else if (Global.Instance.TankLevelForCheck < LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, tempTankIndex])
        {
            UIManager.Instance.zhanlibuzuGUI.SetActive(true);
        }
        else
        {
            Invoke("HideSelfForProp", 0.3f);
            down.GetComponent<ToolsUIDestoryAnimation>().Begin();
            left.GetComponent<ToolsUIDestoryAnimation>().Begin();
            right.GetComponent<ToolsUIDestoryAnimation>().Begin();
        }
        
    }
    
    void OnTankCallback(GameObject _button)
    {
        Invoke("HideSelfForTank", 0.3f);
        down.GetComponent<ToolsUIDestoryAnimation>().Begin();
        left.GetComponent<ToolsUIDestoryAnimation>().Begin();
        right.GetComponent<ToolsUIDestoryAnimation>().Begin();
    }

    /// <summary>
    /// Each HideSelf method shows its target screen through UIManager and hides
    /// UIManager.Instance.levelSelectGUI.
    /// </summary>
    private void HideSelfForTank()
    {
        NGUITools.SetActive(UIManager.Instance.tankGUI, true);
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, false);
    }
    private void HideSelfForProp()
    {
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, false);
        NGUITools.SetActive(UIManager.Instance.propGUI, true);
    }
    private void HideSelfForCover()
    {
        NGUITools.SetActive(UIManager.Instance.coverGUI, true);
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, false);
    }
    /// <summary>
    /// Switches to the activeness screen at once, without the exit animation the other ways out
    /// play.
    /// </summary>
    void OnActivenessCallback()
    {
        UIManager.Instance.activenessGUI.SetActive(true);
        UIManager.Instance.levelSelectGUI.SetActive(false);
    }
    /// <summary>
    /// Opens liPinGUI without hiding levelSelectGUI.
    /// </summary>
    void OnLiPinCallback()
    {
        UIManager.Instance.liPinGUI.SetActive(true);
    }
}
