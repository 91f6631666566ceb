/*
 * Drives the pre-level prop panel: it shows the chosen tank and level, lets the player spend
 * diamonds on four stackable props and a double-gold flag, and spends gold on a random wish. All
 * counts and currencies live on Global.Instance. Awake wires the buttons, and OnEnable fills the
 * labels and starts a loop that re-reads those counts once per second. Each prop purchase also
 * raises a matching UIGame static flag so in-game counters update. When diamonds or gold run
 * short, UIManager's shop panel opens instead of a purchase.
 */
using UnityEngine;
using System.Collections;

public class UIProp : MonoBehaviour {
	
	
	
    /// <summary>
    /// Set in Awake to the latest instance; UIPropBuZu reaches the public purchase methods through
    /// it.
    /// </summary>
    private static UIProp instance;
    //for guide
	public GameObject blackBgForGuide;
    public GameObject blackBgForGuide01;
    public UISprite startButton;
	
	//effect
	public GameObject effect;
	
	//箭头
	public GameObject up;
	/// <summary>
	/// Down, left and right are turned on with the panel and off in OnDisable; up is not touched in
	/// this class.
	/// </summary>
	public GameObject down;
	public GameObject left;
	public GameObject right;
	
	//guide
	public GameObject guide;

	//按钮
	public GameObject buttonDoubleGold;
	public GameObject buttonBomber;
	public GameObject buttonCannon;
	public GameObject buttonTieQiao;
	public GameObject buttonWish;
	public GameObject buttonXiongBao;
	
	//数量
	public UILabel bomberNum;
	public UILabel cannonNum;
	public UILabel tieQiaoNum;
	public UILabel xiongBaoNum;

	public UILabel tankName;
	public UILabel tankLevel;
	public UILabel levelTask;
	public UILabel levelAbout;
	
	public UILabel wishLabel;
	
	public static UIProp Instance{
		get{
			return instance;
		}
	}
	
    /// <summary>
    /// Handlers are wired here rather than in Start, so they are in place before OnEnable first
    /// runs.
    /// </summary>
    void Awake(){
		
		
        instance = this;
		UIEventListener.Get(buttonDoubleGold).onClick = OnDoubleGoldCallback;
		UIEventListener.Get(buttonBomber).onClick = OnBomberCallback;
		UIEventListener.Get(buttonCannon).onClick = OnCannonCallback;
		UIEventListener.Get(buttonTieQiao).onClick = OnTieQiaoCallback;
		UIEventListener.Get(buttonWish).onClick = OnWishCallback;
		UIEventListener.Get(buttonXiongBao).onClick = OnXiongBaoCallback;
    }

	void Start () {
		

		
	}
	
	void OnEnable(){
        // While Global is not yet created, this returns before any guide or label setup.
        if (Global.Instance == null) {
            return;
        }
        
        // The flag is set before the overlays show, so only the first opening runs the guide.
        // Depth 70 draws the start button above the dark overlays; OnDisable puts it back to 7.
        if (!Global.Instance.Guide_Prop_start) {
            Global.Instance.Guide_Prop_start = true;
            blackBgForGuide.SetActive(true);
            blackBgForGuide01.SetActive(true);
            UIManager.Instance.accountGuideBgForLight.SetActive(true);
            startButton.depth = 70;
            UIGuide.Instance.jiantouForProp.SetActive(true);
        }
		
		UpdateWishShow();
		
		down.SetActive(true);
		left.SetActive(true);
		right.SetActive(true);
		
		tankName.text = Global.Instance.TankNameForCheck.ToString();
		// Shows the level as current over maximum, for example 3/10.
		tankLevel.text = Global.Instance.TankLevelForCheck+"/"+Global.Instance.TankMaxLevelForCheck;
		
		// Starts the polling loop that keeps button visibility and counts current while the panel
		// is open.
		StartCoroutine(IERefreshShow());

		NGUITools.SetActive(levelTask.gameObject, true);
		levelTask.text="[00c0FF]Level task：\n[ffffff]"+
			"Kill all\n"+
			"[00c0ff]Rewards：\n[ffffff]"+LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel];




		// CurCheckedLevel is zero-based and levels come in chapters of 15, shown as chapter-level.
		// Index 15 gives 16%15=1 and 16/15+1=2, so 2-1. Index 14 gives 15%15==0 and takes the else
		// branch, 15/15=1, so 1-15 rather than 2-0.
		if((Global.Instance.CurCheckedLevel+1)%15!=0){
			levelAbout.text="Level task"+((Global.Instance.CurCheckedLevel+1)/15+1)+"-"+((Global.Instance.CurCheckedLevel+1)%15)+"\n"+LevelData.levelName[Global.Instance.CurCheckedLevel];
		}else{
			levelAbout.text="Level task"+((Global.Instance.CurCheckedLevel+1)/15)+"-15\n"+LevelData.levelName[Global.Instance.CurCheckedLevel];
		}

    }
	/// <summary>
	/// WaitForSeconds counts scaled time, so while Time.timeScale is 0 no refresh after the first
	/// happens until time resumes.
	/// </summary>
	IEnumerator IERefreshShow(){
		while(true){
			RefreshShow();
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Hides double gold once owned. Each prop button stays visible while its count plus one is at
	/// most 9999: at 9998 the button shows, and a purchase takes the count to 9999 and hides it.
	/// </summary>
	public void RefreshShow(){
		if(Global.Instance.DoubleGold==true)
		  {
		  	NGUITools.SetActive(buttonDoubleGold,false);
		  }else{
		  	NGUITools.SetActive(buttonDoubleGold,true);
		  }




		if(Global.Instance.Bombers+1<=9999)
		{
			NGUITools.SetActive(buttonBomber,true);
			
		}else{
				NGUITools.SetActive(buttonBomber,false);
		}

		if(Global.Instance.XiongBaos+1<=9999)
			{
				NGUITools.SetActive(buttonXiongBao,true);
				
			}else{
				NGUITools.SetActive(buttonXiongBao,false);
			}


		if(Global.Instance.Cannons+1<=9999)
			{
				NGUITools.SetActive(buttonCannon,true);
				
			}else{
				NGUITools.SetActive(buttonCannon,false);
			}
		
		
		if(Global.Instance.BuyedTieQiao+1<=9999)
			{
				NGUITools.SetActive(buttonTieQiao,true);
			}else{
				NGUITools.SetActive(buttonTieQiao,false);
			}



		bomberNum.text =Global.Instance.Bombers.ToString();
		xiongBaoNum.text =Global.Instance.XiongBaos.ToString();
		cannonNum.text =Global.Instance.Cannons.ToString();
		tieQiaoNum.text =Global.Instance.BuyedTieQiao.ToString();
	}
	
	
    /// <summary>
    /// The arrows always turn off, but the guide state is undone only if its overlay is still
    /// showing and UIGuide exists.
    /// </summary>
    void OnDisable() {
        down.SetActive(false);
		left.SetActive(false);
		right.SetActive(false);
        if (blackBgForGuide.activeSelf && UIGuide.Instance) {
            blackBgForGuide.SetActive(false);
            blackBgForGuide01.SetActive(false);
            startButton.depth = 7;
            UIManager.Instance.accountGuideBgForLight.SetActive(false);
            UIGuide.Instance.jiantouForProp.SetActive(false);
        }
    }
	//双倍金钱
	public void DoubleGoldOver(){
		
		
			 		// Sets the flag, hides its button at once, and opens the buy-complete panel
			 		// with empty texts.
			 		Global.Instance.DoubleGold = true;
					NGUITools.SetActive(buttonDoubleGold,false);
			      
			      UIManager.Instance.buyOver.SetActive(true);
			      UIBuyOver.Instance.SetShow(string.Empty,string.Empty);
		
		
	}
	
	
	/// <summary>
	/// Costs 10 diamonds; the balance is checked before subtracting, so this path never takes it
	/// below zero.
	/// </summary>
	void OnDoubleGoldCallback(GameObject _button){
		
		if(Global.Instance.DiamondCount>=10){
		     Global.Instance.DiamondCount-=10;
			 DoubleGoldOver();
		}else{
		  
          UIManager.Instance.shopGUI.SetActive(true);
		}
		
	}
	/// <summary>
	/// The diamond check comes first, then the 9999 cap. At the cap no diamonds are spent, but
	/// Time.timeScale is still set back to 1.
	/// </summary>
	public void OnBomberCallback(GameObject _button){
		
		if(Global.Instance.DiamondCount>=10){
			if(Global.Instance.Bombers+1<=9999)
			{
				Global.Instance.DiamondCount-=10;
			  		
				Global.Instance.Bombers++;
				// Static flag for UIGame to pick up the new count.
				UIGame.updateBomberCount = true;
				bomberNum.text = Global.Instance.Bombers.ToString();

				// Hides the button immediately instead of waiting for the next RefreshShow tick.
				if(Global.Instance.Bombers+1>9999)
				{
					NGUITools.SetActive(buttonBomber,false);
				}
			}
			
			
			Time.timeScale = 1;
		}else{
		  
          UIManager.Instance.shopGUI.SetActive(true);
		}
		
	}

	/// <summary>
	/// Same flow as OnBomberCallback, at 5 diamonds.
	/// </summary>
	public void OnXiongBaoCallback(GameObject _button){
		
		if(Global.Instance.DiamondCount>=5){
			if(Global.Instance.XiongBaos+1<=9999)
			{
				Global.Instance.DiamondCount-=5;
				
				Global.Instance.XiongBaos++;
				UIGame.updateXiongBaoCount = true;
				xiongBaoNum.text = Global.Instance.XiongBaos.ToString();

				if(Global.Instance.XiongBaos+1>9999)
				{
					NGUITools.SetActive(buttonXiongBao,false);
				}
			}
			
			
			Time.timeScale = 1;
		}else{
			
			UIManager.Instance.shopGUI.SetActive(true);
		}
		
	}



	/// <summary>
	/// Same flow as OnBomberCallback, at 2 diamonds.
	/// </summary>
	public void OnCannonCallback(GameObject _button){
		
		if(Global.Instance.DiamondCount>=2){
			if(Global.Instance.Cannons+1<=9999)
				
			{
				Global.Instance.DiamondCount-=2;
				
				Global.Instance.Cannons++;
				UIGame.updateCannonCount = true;
				cannonNum.text = Global.Instance.Cannons.ToString();

				if(Global.Instance.Cannons+1>9999)
				{
					NGUITools.SetActive(buttonCannon,false);
				}
			}
			
			
			Time.timeScale = 1;
		}else{
			
			UIManager.Instance.shopGUI.SetActive(true);
		}
		
	}
	/// <summary>
	/// Same flow as OnBomberCallback, at 5 diamonds, counted by BuyedTieQiao.
	/// </summary>
	public void OnTieQiaoCallback(GameObject _button){
		
		if(Global.Instance.DiamondCount>=5){
			if(Global.Instance.BuyedTieQiao+1<=9999)
			{
				Global.Instance.DiamondCount-=5;
				
				Global.Instance.BuyedTieQiao++;
				UIGame.updateTieQiaoCount = true;
				tieQiaoNum.text = Global.Instance.BuyedTieQiao.ToString();

				if(Global.Instance.BuyedTieQiao+1>9999)
				{
					NGUITools.SetActive(buttonTieQiao,false);
				}
			}
			
			
			Time.timeScale = 1;
		}else{
			
			UIManager.Instance.shopGUI.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Holds the latest wish roll; it is read only inside OnWishCallback.
	/// </summary>
	int temp;
	/// <summary>
	/// Costs 300 gold and rerolls the stored wish, replacing any earlier one.
	/// </summary>
	void OnWishCallback(GameObject _button){
		
		if(Global.Instance.GoldCount>=300)
		{
			//每日活跃度，许愿一次增加10活跃度
			if(Global.Instance.task02OverTimesForActiveness==0)
			{
				// Setting the counter to 1 means the 10 activeness is granted only while it was
				// still 0.
				Global.Instance.task02OverTimesForActiveness = 1;
				Global.Instance.CurActiveness+=10;
			}
			Global.Instance.GoldCount-=300;
			// Flag for other UI to refresh the gold display.
			Global.Instance.UpdateGoldShow = true;
			
			// The integer roll is 0 to 99, each value 1%. Under 20 gives ATK5, 20-34 ATK10, 35-44
			// ATK20, 45-64 Gold5, 65-79 Gold10, 80-89 Gold20, 90-92 GoldDouble and 93-95 ATK5,
			// while 96, 97, 98 and 99 give the four tanks. A roll of 94 yields ATK5, so ATK5
			// totals 23%.
			temp = Random.Range(0,100);
			
			if (temp <20) {
				Global.Instance.WishGod=EnumData.Wish.ATK5.ToString();
			}else if (temp <35) {
				Global.Instance.WishGod=EnumData.Wish.ATK10.ToString();
			}else if (temp <45) {
				Global.Instance.WishGod=EnumData.Wish.ATK20.ToString();
			}else if (temp <65) {
				Global.Instance.WishGod=EnumData.Wish.Gold5.ToString();
			}else if (temp <80) {
				Global.Instance.WishGod=EnumData.Wish.Gold10.ToString();
			}else if (temp <90) {
				Global.Instance.WishGod=EnumData.Wish.Gold20.ToString();
			}else if (temp <93) {
				Global.Instance.WishGod=EnumData.Wish.GoldDouble.ToString();
			}else if (temp <96) {
				Global.Instance.WishGod=EnumData.Wish.ATK5.ToString();
			}else if (temp <97) {
				Global.Instance.WishGod=EnumData.Wish.TankHuanYing.ToString();
			}else if (temp <98) {
				Global.Instance.WishGod=EnumData.Wish.TankHeJin.ToString();
			}else if (temp <99) {
				Global.Instance.WishGod=EnumData.Wish.TankFeiJi.ToString();
			}else {
				Global.Instance.WishGod=EnumData.Wish.TankXiongMao.ToString();
			}
			
			
			UpdateWishShow();
			
			// Spawns the effect at the wish label and plays the upgrade sound at this panel's
			// position.
			Instantiate(effect,wishLabel.transform.position,Quaternion.identity);
			AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade,transform.position,false).Play ();
			
		}else{
			UIManager.Instance.shopGUI.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Maps the stored wish string to its label text, and an unmatched or empty value clears the
	/// label. TankXiongMao shows the name of HeroTank.GangTieXia.
	/// </summary>
	void UpdateWishShow(){
		if(Global.Instance.WishGod==EnumData.Wish.ATK5.ToString())
		{
			wishLabel.text="5% attack power bonus";
		}else if(Global.Instance.WishGod==EnumData.Wish.ATK10.ToString()){
			
			wishLabel.text="10% attack power bonus";
			
		}else if(Global.Instance.WishGod==EnumData.Wish.ATK20.ToString()){
			
			wishLabel.text="20% attack power bonus";
			
		}else if(Global.Instance.WishGod==EnumData.Wish.Gold5.ToString()){
			
			wishLabel.text="Gold bonus 5%";
			
		}else if(Global.Instance.WishGod==EnumData.Wish.Gold10.ToString()){
			
			wishLabel.text="Gold bonus 10%";
			
		}else if(Global.Instance.WishGod==EnumData.Wish.Gold20.ToString()){
			
			wishLabel.text="Gold bonus 20%";
			
		}else if(Global.Instance.WishGod==EnumData.Wish.GoldDouble.ToString()){
			
			wishLabel.text="Double gold";
		}else if(Global.Instance.WishGod==EnumData.Wish.DiamondDouble.ToString()){
			
			wishLabel.text="Double Diamond";
		}else if(Global.Instance.WishGod==EnumData.Wish.TankHuanYing.ToString()){
			
			wishLabel.text="Lv40"+TankData.Instance.TankName(EnumData.HeroTank.HuanYing)+"Debut";
		}else if(Global.Instance.WishGod==EnumData.Wish.TankHeJin.ToString()){
			
			wishLabel.text="Lv40"+TankData.Instance.TankName(EnumData.HeroTank.HeJin)+"Debut";
		}else if(Global.Instance.WishGod==EnumData.Wish.TankFeiJi.ToString()){
			
			wishLabel.text="Lv40"+TankData.Instance.TankName(EnumData.HeroTank.FeiJi)+"Debut";
		}else if(Global.Instance.WishGod==EnumData.Wish.TankXiongMao.ToString()){
			
			wishLabel.text="Lv40"+TankData.Instance.TankName(EnumData.HeroTank.GangTieXia)+"Debut";
		}else{
			
			wishLabel.text=string.Empty;
		}
	}
}
