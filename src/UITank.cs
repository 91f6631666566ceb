/*
 * Runs the vehicle selection screen. It shows a carousel of vehicle models that the player
 * switches by swiping or with the arrow buttons, a stats panel, and the open, upgrade and start
 * buttons. Shared state lives in Global.Instance: CurShowTank is the vehicle on screen,
 * CurCheckedTank is the one chosen for play, and TankInfo reads the ...ForShow members after
 * CurShowTank has been set. Each switch moves the old model out, brings its neighbour in, moves
 * the highlighted dot, updates CurShowTank and then calls TankInfo. The buy handler changes
 * currency and levels and then calls TankInfo again. PointForTank and TankForPoint map vehicle
 * kinds to slots 0 to 6 of the tanks and points arrays.
 */
using UnityEngine;


public class UITank : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance stays null until this component has awoken, and the last
    /// instance to wake replaces any earlier one.
    /// </summary>
    private static UITank instance;
    public static UITank Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Its activeSelf doubles as the guide-mode flag: OnBuyCallback checks it to decide whether the
    /// guide depths must be restored.
    /// </summary>
    public GameObject blackBgForGuide;

    /// <summary>
    /// These six widgets get depths 70 to 75 while the guide overlay is up, so they draw above it.
    /// OnBuyCallback puts them back to 12 to 17.
    /// </summary>
    public UISprite upButton01;
    public UISprite upButton02;
    public UISprite upButton03;
    public UILabel upButton04;
    public UILabel upButton05;
    public UILabel upButton06;

    public GameObject rmbTianQi;
    public GameObject rmbHuanYing;
    public GameObject rmbHeJin;
    
    public GameObject down;
    public GameObject left;
    public GameObject right;

    public GameObject guide;
    public GameObject guideUpGrade01;
    public GameObject guideUpGrade02;
    
    /// <summary>
    /// Both arrays are indexed by the slot from PointForTank. Swipes cycle only through slots 0 to
    /// points.Length - 2, so the last entry of points is never reached by switching.
    /// </summary>
    public GameObject[] tanks;
    public UISprite[] points;

    /// <summary>
    /// UpdateFlag writes entries 0 and 1 with the HP and ATK increments and the last two entries
    /// with "+1%". With four entries, all four are distinct.
    /// </summary>
    public GameObject[] upFlags;
    public UILabel[] upValue;

    public UISprite showBarForHp;
    public UISprite showBarForATK;
    public UISprite showBarForFire;
    public UISprite showBarForBulletSpeed;
    public UISprite showBarForMoveSpeed;
    public UISprite showBarBgForHp;
    public UISprite showBarBgForATK;
    public UISprite showBarBgForFire;
    public UISprite showBarBgForBulletSpeed;
    public UISprite showBarBgForMoveSpeed;

    public UILabel tankName;
    public UILabel tankMaxLevel;
    public UILabel tankHp;
    public UILabel tankAttack;
    public UILabel tankFire;
    public UILabel tankBulletSpeed;
    public UILabel tankMoveSpeed;
    public UILabel tankGoldAdd;
    public UILabel tankScoreAdd;
    public UILabel tankAbout;

    public GameObject startButton;
    public GameObject buy;
    public UILabel buyPrice;
    public UILabel buyPriceString;
    public UILabel upGradeLabel;
    public UISprite buyIco;
    public GameObject upgrade;

    public UISprite buttonBuyYuan;

    public GameObject feiJiSongZuan;

    /// <summary>
    /// Limits each press to one carousel switch. OnDrag sets it and OnPress clears it.
    /// </summary>
    private bool isTouch = false;
    /// <summary>
    /// Column index into LevelData.ZhanLiBuZuData. Only OnStartGameCallback sets it, and it keeps
    /// its previous value when CurCheckedTank matches no case.
    /// </summary>
    private int tempTankIndex;
    
    public Transform hpPoint;
    public Transform atkPoint;

    void Awake()
    {
        instance = this;
    }

    
	void OnEnable ()
	{
        // Skips all setup while either singleton is missing. Without this check, the Global and
        // TankData accesses below would throw.
        if (Global.Instance == null || TankData.Instance == null)
        {
            return;
        }
		// One-time upgrade guide. Both guide flags are set at once so it never repeats. The
		// overlay is raised only if the checked vehicle can still level up.
		if (!Global.Instance.Guide_tank_up && Global.Instance.UnLockLevel == 2 )
        {
            Global.Instance.Guide_tank_up = true;
            Global.Instance.Guide_Level02_up = true;
            if (Global.Instance.TankLevelForCheck < TankData.Instance.TankMaxLevel(Global.Instance.CurShowTank))
            {
                this.blackBgForGuide.SetActive(true);
                UIManager.Instance.accountGuideBg.SetActive(true);
                if (upButton01) upButton01.depth = 70;
                if (upButton02) upButton02.depth = 71;
                if (upButton03) upButton03.depth = 72;
                if (upButton04) upButton04.depth = 73;
                if (upButton05) upButton05.depth = 74;
                if (upButton06) upButton06.depth = 75;
                UIGuide.Instance.jiantouForTankUp.SetActive(true);
            }
        }

		// Re-enables the three panels that the start and back handlers animate with
		// ToolsUIDestoryAnimation.
		down.SetActive(true);
		left.SetActive(true);
		right.SetActive(true);
		
		// Clears every dot to the unselected sprite so that only the chosen slot ends up
		// highlighted.
		foreach(UISprite point in points)
			point.spriteName = "choose_1";


        // Resets the chosen model through SetTargetPoint with a zero vector and zero offsets
        // before showing it, so it opens in place rather than sliding in.
        this.tanks[this.PointForTank(Global.Instance.CurCheckedTank)].GetComponent<ToolsMoveTo>().SetTargetPoint(Vector3.zero, 0f, 0f, false);
        this.tanks[this.PointForTank(Global.Instance.CurCheckedTank)].SetActive(true);

        // The carousel always opens on the vehicle chosen for play, whatever was on screen last
        // time.
        Global.Instance.CurShowTank = Global.Instance.CurCheckedTank;
        points[this.PointForTank(Global.Instance.CurShowTank)].spriteName = "choose_2";

        this.TankInfo(Global.Instance.CurCheckedTank);
	}

	void OnDisable()
	{
        if (Global.Instance == null)
        {
            return;            
        }
		// Hides only the model for CurShowTank, which is the one that was on screen when the panel
		// closed.
		this.tanks[this.PointForTank(Global.Instance.CurShowTank)].SetActive(false);
	}
	
	// Use this for initialization
	void Start ()
    {
	
	}

    void OnDrag(Vector2 _delta)
    {
        // Drags smaller than 0.5 in either direction are ignored and leave the press its swipe.
        if (!isTouch && Mathf.Abs(_delta.x) > 0.5f)
        {
            // A positive x drag goes to the previous slot.
            if (_delta.x > 0.5f)
            {
                LeftCut();
            }
            else if (_delta.x < -0.5f)
            {
                RightCut();
            }
            // Further drag events in the same press do nothing until OnPress clears this, so one
            // long drag switches only once.
            isTouch = true;
        }
    }

    /// <summary>
    /// NGUI calls this on both press and release, so clearing in either case lets the next touch
    /// switch once.
    /// </summary>
    void OnPress(bool pressed)
    {
        isTouch = false;
    }

    /// 向左切换
    void LeftCut()
    {
        // The outgoing model gets Vector3.right with offsets 0 and 2, and the incoming one gets
        // Vector3.right with -2 and 0, so both move in the same direction.
        this.tanks[this.PointForTank(Global.Instance.CurShowTank)].GetComponent<ToolsMoveTo>().SetTargetPoint(Vector3.right, 0f, 2f, true);
        this.points[this.PointForTank(Global.Instance.CurShowTank)].spriteName = "choose_1";
        // Slot 0 wraps to points.Length - 2. With seven points, for example, slot 0 goes to slot
        // 5.
        if (this.PointForTank(Global.Instance.CurShowTank) == 0)
        {
            this.tanks[points.Length - 2].GetComponent<ToolsMoveTo>().SetTargetPoint(Vector3.right, -2f, 0f, false);
            this.tanks[points.Length - 2].SetActive(true);
            this.points[points.Length - 2].spriteName = "choose_2";            
            Global.Instance.CurShowTank = this.TankForPoint(points.Length - 2);
        }
        else
        {
            this.tanks[this.PointForTank(Global.Instance.CurShowTank) - 1].GetComponent<ToolsMoveTo>().SetTargetPoint(Vector3.right, -2f, 0f, false);
            this.tanks[this.PointForTank(Global.Instance.CurShowTank) - 1].SetActive(true);
            this.points[this.PointForTank(Global.Instance.CurShowTank) - 1].spriteName = "choose_2";
            // The right side reads CurShowTank before the assignment, so the target is worked out
            // from the old slot. For example, slot 3 (HeJin) becomes slot 2 (HuanYing).
            Global.Instance.CurShowTank = this.TankForPoint(this.PointForTank(Global.Instance.CurShowTank) - 1);
        }
        // Runs after CurShowTank is updated, because TankInfo reads CurShowTank rather than its
        // argument.
        this.TankInfo(Global.Instance.CurShowTank);
    }

    /// 向右切换
    void RightCut()
    {		
        // The mirror of LeftCut. The outgoing model moves with Vector3.left and the incoming one
        // enters from offset 2.
        this.tanks[this.PointForTank(Global.Instance.CurShowTank)].GetComponent<ToolsMoveTo>().SetTargetPoint(Vector3.left, -1f, -3f, true);
        this.points[this.PointForTank(Global.Instance.CurShowTank)].spriteName = "choose_1";		

		// The last cycled slot, points.Length - 2, wraps back to slot 0.
		if (this.PointForTank(Global.Instance.CurShowTank) == points.Length - 2)
		{
            this.tanks[0].GetComponent<ToolsMoveTo>().SetTargetPoint(Vector3.left, 2f, 0f, false);
            this.tanks[0].SetActive(true);            
			this.points[0].spriteName = "choose_2";
            Global.Instance.CurShowTank = this.TankForPoint(0);
		}
		else
		{
            this.tanks[this.PointForTank(Global.Instance.CurShowTank) + 1].GetComponent<ToolsMoveTo>().SetTargetPoint(Vector3.left, 2f, 0f, false);
            this.tanks[this.PointForTank(Global.Instance.CurShowTank) + 1].SetActive(true);
			this.points[this.PointForTank(Global.Instance.CurShowTank) + 1].spriteName = "choose_2";
            // As in LeftCut, the new slot is worked out from the old CurShowTank before it is
            // overwritten. For example, slot 1 (TianQi) becomes slot 2.
            Global.Instance.CurShowTank = this.TankForPoint(this.PointForTank(Global.Instance.CurShowTank) + 1);
		}
		this.TankInfo(Global.Instance.CurShowTank);
    }

	/// <summary>
	/// 飞机页面的显示
	/// </summary>
	/// <param name="_tank">坦克类型</param>
    public void TankInfo(EnumData.HeroTank _tank)
    {
        // Every value comes from Global.Instance and CurShowTank, and the _tank argument is never
        // read, so callers must set CurShowTank first. The marker and the buy icon start reset
        // here, and later branches turn them back on or off.
        feiJiSongZuan.SetActive(false);
        buyIco.gameObject.SetActive(true);
        // Each bar fills to the shown stat divided by that stat at the vehicle's max level from
        // TankData.
        showBarForHp.fillAmount   = Global.Instance.TankHpForShow / TankData.Instance.GetTankHp(Global.Instance.CurShowTank, TankData.Instance.TankMaxLevel(Global.Instance.CurShowTank));
        showBarForATK.fillAmount  = Global.Instance.TankATKForShow / TankData.Instance.GetTankATK(Global.Instance.CurShowTank, TankData.Instance.TankMaxLevel(Global.Instance.CurShowTank));

		this.tankName.text  = Global.Instance.TankNameForShow;
        this.tankMaxLevel.text = Global.Instance.TankLevelForShow.ToString () + " / " + Global.Instance.TankMaxLevelForShow.ToString ();
        // -1000 is the "unknown" value: any stat equal to it is shown as "???".
        if (Global.Instance.TankLevelForShow.ToString() == "-1000")
        {
            this.tankMaxLevel.text = "???";
        }

        // HP is truncated to an int before the -1000 check, so the check compares the truncated
        // text.
        this.tankHp.text = ((int)Global.Instance.TankHpForShow).ToString();
        if (this.tankHp.text == "-1000")
        {
            this.tankHp.text = "???";
        }

        this.tankAttack.text = ((int)Global.Instance.TankATKForShow).ToString();
        if (this.tankAttack.text == "-1000")
        {
            this.tankAttack.text = "???";
        }

        // Speed is shown as ten times its value, truncated. For example, 1.25 is shown as 12.
        this.tankMoveSpeed.text = ((int)(Global.Instance.TankSpeedForShow * 10)).ToString();
        if (Global.Instance.TankSpeedForShow.ToString() == "-1000")
        {
            this.tankMoveSpeed.text = "???";
        }
        
        this.tankAbout.text = Global.Instance.TankAboutForShow.ToString();		
		this.tankBulletSpeed.text = Global.Instance.BulletSpeedForShow.ToString();
        if (this.tankBulletSpeed.text == "-1000")
        {
            this.tankBulletSpeed.text = "???";
        }
        // Fire rate is shown as 10 minus ten times the value. For example, FireForShow of 0.5
        // gives 10 - 5 = 5.
        this.tankFire.text = (10 - (int)(Global.Instance.FireForShow * 10f)).ToString();
        if (Global.Instance.FireForShow.ToString() == "-1000")
        {
            this.tankFire.text = "???";
        }
        // Both the gold bonus and the score bonus equal the level as a percent, so level 5 gives
        // "5%". Only the gold label gets the "???" check.
        this.tankGoldAdd.text = Global.Instance.TankLevelForShow.ToString() + "%";
        if (Global.Instance.TankLevelForShow.ToString() == "-1000")
        {
            this.tankGoldAdd.text = "???";
        }
        this.tankScoreAdd.text = Global.Instance.TankLevelForShow.ToString () + "%";



        // Bar widths grow with the max level divided by 60, and ATK uses 0.7 of that. A max level
        // of 30 gives widths of 0.5 and 0.35.
        this.showBarForHp.transform.localScale = new Vector3(Global.Instance.TankMaxLevelForShow / 60f, 1, 1);
        this.showBarForATK.transform.localScale = new Vector3(Global.Instance.TankMaxLevelForShow / 60f * 0.7f, 1, 1);


        // The fire, bullet-speed and move-speed widths are fixed per vehicle. HuiMeiQiShi also
        // overrides the HP and ATK widths set just above.
        switch (Global.Instance.CurShowTank)
        {
            case EnumData.HeroTank.HuiXiong:
                this.showBarForFire.transform.localScale = new Vector3(0.15f, 1, 1);
                this.showBarForBulletSpeed.transform.localScale = new Vector3(0.35f, 1, 1);
                this.showBarForMoveSpeed.transform.localScale = new Vector3(0.38f, 1, 1);
                break;
            case EnumData.HeroTank.TianQi:
                this.showBarForFire.transform.localScale = new Vector3(0.45f, 1, 1);
                this.showBarForBulletSpeed.transform.localScale = new Vector3(0.7f, 1, 1);
                this.showBarForMoveSpeed.transform.localScale = new Vector3(0.43f, 1, 1);
                break;
            case EnumData.HeroTank.HuanYing:
                this.showBarForFire.transform.localScale = new Vector3(0.15f, 1, 1);
                this.showBarForBulletSpeed.transform.localScale = new Vector3(0.35f, 1, 1);
                this.showBarForMoveSpeed.transform.localScale = new Vector3(0.48f, 1, 1);
                break;
            case EnumData.HeroTank.HeJin:
                this.showBarForFire.transform.localScale = new Vector3(0.45f, 1, 1);
                this.showBarForBulletSpeed.transform.localScale = new Vector3(0.35f, 1, 1);
                this.showBarForMoveSpeed.transform.localScale = new Vector3(0.53f, 1, 1);
                break;
            case EnumData.HeroTank.FeiJi:
                this.showBarForFire.transform.localScale = new Vector3(0.6f, 1, 1);
                this.showBarForBulletSpeed.transform.localScale = new Vector3(0.35f, 1, 1);
                this.showBarForMoveSpeed.transform.localScale = new Vector3(0.68f, 1, 1);
                break;
            case EnumData.HeroTank.GangTieXia:
                this.showBarForFire.transform.localScale = new Vector3(0.45f, 1, 1);
                this.showBarForBulletSpeed.transform.localScale = new Vector3(0.35f, 1, 1);
                this.showBarForMoveSpeed.transform.localScale = new Vector3(0.56f, 1, 1);
                break;
            case EnumData.HeroTank.HuiMeiQiShi:
                this.showBarForFire.transform.localScale = new Vector3(0.7f, 1, 1);
                this.showBarForBulletSpeed.transform.localScale = new Vector3(0.8f, 1, 1);
                this.showBarForMoveSpeed.transform.localScale = new Vector3(0.65f, 1, 1);
                this.showBarForHp.transform.localScale = new Vector3(0.9f, 1, 1);
                this.showBarForATK.transform.localScale = new Vector3(0.83f, 1, 1);
                                                            
                break;
        }
        // Below max level the upgrade button is shown. A level above 0 means the vehicle is owned
        // and can be upgraded with gold; level 0 means it is locked and shows "Open".
        if (Global.Instance.TankLevelForShow < Global.Instance.TankMaxLevelForShow)
        {
            NGUITools.SetActive(upgrade, true);
            if (Global.Instance.TankLevelForShow > 0)
            {
                buyPriceString.text = string.Empty;
                upGradeLabel.text = "Upgrade";
                buttonBuyYuan.spriteName = "button_1";
                NGUITools.SetActive(startButton, true);                
                buyIco.spriteName = "gold_small";
                buyIco.MakePixelPerfect();
                // The price uses the current level. For example, HuiXiong at level 3 costs 100 + 2
                // * 100 = 300.
                buyPrice.text = TankPriceForUpgrade(Global.Instance.TankLevelForShow).ToString();
            }
            else
            {
                // feiJiSongZuan is shown only for FeiJi while it is still locked. The start button
                // is hidden for every locked vehicle.
                if(Global.Instance.CurShowTank == EnumData.HeroTank.FeiJi)
                {
                    feiJiSongZuan.SetActive(true);
                }
                upGradeLabel.text = "Open";
                buttonBuyYuan.spriteName = "button_1";
                NGUITools.SetActive(startButton, false);                                
                buyIco.spriteName = TankPriceIcoForOpen(Global.Instance.CurShowTank);
                buyIco.gameObject.SetActive(true);
                buyIco.MakePixelPerfect();
                // TianQi shows only the points text, with no price, label or icon. This check
                // comes before the "null" icon check.
                if(Global.Instance.CurShowTank == EnumData.HeroTank.TianQi)
                {
                    buyPriceString.text = "15 points\n to open";
                    upGradeLabel.text = string.Empty;
                    buyPrice.text = string.Empty;
                    buyIco.gameObject.SetActive(false);
                }
                else if (TankPriceIcoForOpen(Global.Instance.CurShowTank) == "null")
                {
                    buyPrice.text = TankPriceForOpen(Global.Instance.CurShowTank).ToString() + "元";
                    buyPriceString.text = string.Empty;
                }
                else {
                    // Vehicles with a diamond icon show their open price, for example 680 for
                    // HeJin.
                    buyPrice.text = TankPriceForOpen(Global.Instance.CurShowTank).ToString();
                    buyPriceString.text = string.Empty;                    
                }
            }
        }
        else
        {
            // At max level the upgrade button is hidden and start is shown. HuiMeiQiShi instead
            // re-shows the upgrade area with "You expect", an empty icon and no start button.
            NGUITools.SetActive(upgrade, false);
            if (Global.Instance.CurShowTank == EnumData.HeroTank.HuiMeiQiShi)
            {
                NGUITools.SetActive(startButton, false);
                NGUITools.SetActive(upgrade, true);
                upGradeLabel.text = string.Empty;
                buttonBuyYuan.spriteName = "button_1";
                NGUITools.SetActive(startButton, false);                                
                buyIco.spriteName = string.Empty;
                buyPriceString.text = "You expect";
            }
            else 
            {
                NGUITools.SetActive(startButton, true);
                
            }
        }
        // Runs after the level values have been read so the flags match the same state.
        UpdateFlag();
        // Only an owned vehicle becomes the one chosen for play. Browsing locked vehicles leaves
        // the previous choice in place.
        if (Global.Instance.TankLevelForShow > 0)
        {
            Global.Instance.CurCheckedTank = Global.Instance.CurShowTank;
        }
    }

    /// <summary>
    /// 获得坦克升级到指定等级的铜板
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    int TankPriceForUpgrade(int _level)
    {
        // Costs are the base price plus 100 per level above 1. For example, TianQi at level 3
        // costs 500 + 2 * 100 = 700. HuiMeiQiShi and any other kind cost 0.
        _level--;
        if (Global.Instance.CurShowTank == EnumData.HeroTank.HuiXiong)
        {
            return 100 + _level * 100;
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.TianQi)
        {
            return 500 + _level*100;
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.HuanYing)
        {
            return 1000 + _level * 100;
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.HeJin)
        {
            return 1300 + _level * 100;
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.FeiJi)
        {
            return 1500 + _level * 100;
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.GangTieXia)
        {
            return 2000 + _level * 100;
        }
        return 0;
    }
    /// <summary>
    /// Returns "gold_small" for every level.
    /// </summary>
    string TankPriceIcoForUpgrade(int _level)
    {
        return "gold_small";
    }

    /// <summary>
    /// Open prices for purchasable vehicles. HuiXiong, HuiMeiQiShi and any other kind return -1000.
    /// </summary>
    public int TankPriceForOpen(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {            
            case EnumData.HeroTank.TianQi:
                return 280;
               
            case EnumData.HeroTank.HuanYing:
                return 480;
              
            case EnumData.HeroTank.HeJin:
		        return 680;
	            
            case EnumData.HeroTank.FeiJi:
                return 1880;
		    case EnumData.HeroTank.GangTieXia:
		        return 2680;					            
        }
        return -1000;
    }

    /// <summary>
    /// TianQi returns "null" and the other purchasable vehicles return "diamond_small". Any
    /// unmatched kind logs a message and returns "-1000", which matches neither currency check in
    /// OnBuyCallback.
    /// </summary>
    string TankPriceIcoForOpen(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.TianQi:
                return "null";

            case EnumData.HeroTank.HuanYing:
                return "diamond_small";

            case EnumData.HeroTank.HeJin:
                return "diamond_small";

            case EnumData.HeroTank.FeiJi:
                return "diamond_small";
            case EnumData.HeroTank.GangTieXia:
                return "diamond_small";				   
        }
        Debug.Log("ico is error");
        return "-1000";
    }
    /// <summary>
    /// Hides every flag first, then shows the HP, ATK and two "+1%" flags only for an owned vehicle
    /// that is still below max level.
    /// </summary>
    void UpdateFlag()
    {
        foreach (GameObject item in upFlags)
        {
            item.SetActive(false);
        }
        if (Global.Instance.TankLevelForShow < Global.Instance.TankMaxLevelForShow && Global.Instance.TankLevelForShow > 0)
        {
            upFlags[0].SetActive(true);
            upValue[0].text = Global.Instance.HPUpdateValue.ToString();
            
            upFlags[1].SetActive(true);
            upValue[1].text = Global.Instance.ATKUpdateValue.ToString();
            upFlags[upFlags.Length - 1].SetActive(true);
            upFlags[upFlags.Length - 2].SetActive(true);
            upValue[upValue.Length - 1].text = "+1%";
            upValue[upValue.Length - 2].text = "+1%";
        }
    }

    /// <summary>
    /// An unknown kind logs an error and returns 1000, which would throw IndexOutOfRangeException
    /// when used to index tanks or points.
    /// </summary>
    int PointForTank(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return 0;
            case EnumData.HeroTank.TianQi:
                return 1;
            case EnumData.HeroTank.HuanYing:
                return 2;
            case EnumData.HeroTank.HeJin:
                return 3;
            case EnumData.HeroTank.FeiJi:
                return 4;
            case EnumData.HeroTank.GangTieXia:
                return 5;
            case EnumData.HeroTank.HuiMeiQiShi:
                return 6;
        }
        Debug.LogError("current tank is no");
        return 1000;
    }
    /// <summary>
    /// The inverse of PointForTank. An unknown slot logs an error and returns HeroTank.Null.
    /// </summary>
    EnumData.HeroTank TankForPoint(int _point)
    {
        switch (_point)
        {
            case 0:
                return EnumData.HeroTank.HuiXiong;
            case 1:
                return EnumData.HeroTank.TianQi;
            case 2:
                return EnumData.HeroTank.HuanYing;
            case 3:
                return EnumData.HeroTank.HeJin;
            case 4:
                return EnumData.HeroTank.FeiJi;
            case 5:
                return EnumData.HeroTank.GangTieXia;
            case 6:
                return EnumData.HeroTank.HuiMeiQiShi;
        }
        Debug.LogError("current point is no");
        return EnumData.HeroTank.Null;
    }

    /// <summary>
    /// The arrow buttons share the swipe logic, so both inputs update CurShowTank and the panel in
    /// the same way.
    /// </summary>
    private void OnLeftCallback(GameObject _button)
    {
        LeftCut();
    }

    private void OnRightCallback(GameObject _button)
    {
        RightCut();
    }

    /// <summary>
    /// Ends guide mode first by restoring the normal depths and hiding the overlay and the arrow.
    /// It then either opens a locked vehicle or upgrades an owned one.
    /// </summary>
    void OnBuyCallback(GameObject _button)
    {	
        if (this.blackBgForGuide.activeSelf)
        {
            this.blackBgForGuide.SetActive(false);
            if (upButton01) upButton01.depth = 12;
            if (upButton02) upButton02.depth = 13;
            if (upButton03) upButton03.depth = 14;
            if (upButton04) upButton04.depth = 15;
            if (upButton05) upButton05.depth = 16;
            if (upButton06) upButton06.depth = 17;
            UIManager.Instance.accountGuideBg.SetActive(false);
            UIGuide.Instance.jiantouForTankUp.SetActive(false);
        }

        // A level below 1 means the vehicle is locked, and the icon name decides which currency
        // pays for it.
        if (Global.Instance.TankLevelForShow < 1)
        {
            if (TankPriceIcoForOpen(Global.Instance.CurShowTank) == "gold_small")
            {
                if (Global.Instance.GoldCount >= TankPriceForOpen(Global.Instance.CurShowTank))
                {
                    // The level is set and TankInfo runs before the cost is deducted. Because the
                    // level is now above 0, TankInfo also makes this vehicle the one chosen for
                    // play.
                    Global.Instance.TankLevelForShow = 1;
                    this.TankInfo(Global.Instance.CurShowTank);
                    Global.Instance.GoldCount -= TankPriceForOpen(Global.Instance.CurShowTank);
                    Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, Quaternion.identity);
                    AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
                }
                else
                {
                    // When funds are short, the shop opens and nothing is changed.
                    UIManager.Instance.shopGUI.SetActive(true);
                }
            }
            else if (TankPriceIcoForOpen(Global.Instance.CurShowTank) == "diamond_small")
            {
                // For example, HuanYing costs 480 diamonds, so 500 diamonds leave 20 after
                // opening.
                if (Global.Instance.DiamondCount >= TankPriceForOpen(Global.Instance.CurShowTank))
                {
                    Global.Instance.TankLevelForShow = 1;
                    this.TankInfo(Global.Instance.CurShowTank);
                    Global.Instance.DiamondCount -= TankPriceForOpen(Global.Instance.CurShowTank);
                    Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, Quaternion.identity);
                    AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
                }
                else
                {
                    UIManager.Instance.shopGUI.SetActive(true);
                }
            }
            else if (buyPriceString.text == string.Empty)
            {
                Global.Instance.TankLevelForShow = 1;
                this.TankInfo(Global.Instance.CurShowTank);
                Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, Quaternion.identity);
                AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
                if (Global.Instance.CurShowTank == EnumData.HeroTank.FeiJi)
                {
                    Global.Instance.DiamondCount += 388;
                }
            }
        }
        else if (TankPriceIcoForUpgrade(Global.Instance.TankLevelForShow) == "gold_small")
        {
            // The price is read before the level increment at 600 and again when deducting, so
            // both use the same level. For example, level 2 of HuiXiong checks and deducts 200,
            // then becomes level 3.
            if (Global.Instance.GoldCount >= TankPriceForUpgrade(Global.Instance.TankLevelForShow))
            {
                Global.Instance.GoldCount -= TankPriceForUpgrade(Global.Instance.TankLevelForShow);
                Global.Instance.TankLevelForShow++;
                Global.Instance.TankHpLevelForShow++;

                Instantiate(PrefabManager.Instance.effectUpgrade, hpPoint.position, Quaternion.identity);
                // The HP marker jumps to 1.3 scale and iTween eases it back to 1 over 0.1 seconds
                // as feedback.
                hpPoint.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                iTween.ScaleTo(hpPoint.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));
                
                Global.Instance.TankATKLevelForShow += 1;

                Instantiate(PrefabManager.Instance.effectUpgrade, atkPoint.position, Quaternion.identity);
                atkPoint.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                iTween.ScaleTo(atkPoint.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));
                
                // Refreshes after the level change so the next price, the bars and the flags show
                // the new level.
                this.TankInfo(Global.Instance.CurShowTank);
                Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, Quaternion.identity);
                AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
            }
            else
            {
                UIManager.Instance.shopGUI.SetActive(true);
            }
        }
        else if (TankPriceIcoForUpgrade(Global.Instance.TankLevelForShow) == "diamond_small")
        {
            if (Global.Instance.DiamondCount >= TankPriceForUpgrade(Global.Instance.TankLevelForShow))
            {
                Global.Instance.DiamondCount -= TankPriceForUpgrade(Global.Instance.TankLevelForShow);
                Global.Instance.TankLevelForShow++;
                Global.Instance.TankHpLevelForShow++;

                Instantiate(PrefabManager.Instance.effectUpgrade, hpPoint.position, Quaternion.identity);
                iTween.ScaleTo(hpPoint.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));
                Global.Instance.TankATKLevelForShow += 1;

                Instantiate(PrefabManager.Instance.effectUpgrade, atkPoint.position, Quaternion.identity);
                atkPoint.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                iTween.ScaleTo(atkPoint.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));

                this.TankInfo(Global.Instance.CurShowTank);
                Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, Quaternion.identity);
                AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
            }
            else
            {
                UIManager.Instance.shopGUI.SetActive(true);
            }
        }
	}	

    /// <summary>
    /// Maps CurCheckedTank to a column for the required-level lookup below.
    /// </summary>
    void OnStartGameCallback()
    {
        switch (Global.Instance.CurCheckedTank)
        {
            case EnumData.HeroTank.HuiXiong:
                this.tempTankIndex = 0;
                break;
            case EnumData.HeroTank.TianQi:
                this.tempTankIndex = 1;
                break;
            case EnumData.HeroTank.HuanYing:
                this.tempTankIndex = 2;
                break;
            case EnumData.HeroTank.HeJin:
                this.tempTankIndex = 3;
                break;
            case EnumData.HeroTank.FeiJi:
                this.tempTankIndex = 4;
                break;
            case EnumData.HeroTank.GangTieXia:
                this.tempTankIndex = 5;
                break;

        }
        // If the attempts already used for the checked level have reached its maximum,
        // tiaoZhanCiShuBuZuGUI is shown instead of starting.
        if (Global.Instance.MaxPassNumber(Global.Instance.CurCheckedLevel) <= Global.Instance.GetCurrentPassNumber(Global.Instance.CurCheckedLevel))
        {
            UIManager.Instance.tiaoZhanCiShuBuZuGUI.SetActive(true);
        }
        else if (Global.Instance.TankLevelForCheck < LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, tempTankIndex])
        {
            UIManager.Instance.zhanlibuzuGUI.SetActive(true);
        }
        else
        {
            Global.Instance.CurCheckedTank = Global.Instance.CurShowTank;
            // The 0.3-second delay lets the three panel animations play before the screen switches
            // to the prop screen.
            Invoke("HideSelfForProp", 0.3f);
            down.GetComponent<ToolsUIDestoryAnimation>().Begin();
            left.GetComponent<ToolsUIDestoryAnimation>().Begin();
            right.GetComponent<ToolsUIDestoryAnimation>().Begin();
        }
    }

    void OnTankGuideCallback()
    {
        NGUITools.SetActive(this.guideUpGrade01, false);
        NGUITools.SetActive(this.guideUpGrade02, true);
    }

    void OnTankBackCallback()
    {
        // Uses the same 0.3-second delay as the start path, then returns to level select.
        Invoke("HideSelfForLevelSelect", 0.3f);
        down.GetComponent<ToolsUIDestoryAnimation>().Begin();
        left.GetComponent<ToolsUIDestoryAnimation>().Begin();
        right.GetComponent<ToolsUIDestoryAnimation>().Begin();
    }

    void HideSelfForLevelSelect()
    {
        NGUITools.SetActive(UIManager.Instance.tankGUI, false);
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, true);
    }

    void HideSelfForProp()
    {
        NGUITools.SetActive(UIManager.Instance.tankGUI, false);
        UIManager.Instance.propGUI.SetActive(true);
    }
}
