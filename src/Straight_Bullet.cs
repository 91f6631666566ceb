/*
 * Moves a bullet in a straight line and gives it a look and an impact effect chosen by InitData.
 * The bullet ends with that effect when its trigger touches a wall or a target of the opposing
 * side. Hero bullets change speed, damage and size while Global.Instance.XunZhang is set. When
 * NpcManager.NpcTotalCount is at most 1, a hero bullet about to finish an enemy sets
 * Time.timeScale to Global.Instance.TimeScale, and OnDisable sets it back to 1. Bullets are
 * switched off rather than destroyed, and OnEnable resets their per-flight state.
 */
using UnityEngine;

public class Straight_Bullet : MonoBehaviour {
	public GameObject baolie;
	public GameObject bullet_bengDou;
	public GameObject bullet_daDaoDan;
	public GameObject bullet_xiaoDaodan;
	public GameObject bullet_superDaodan;
	public GameObject bullet_shayuDaodan;
	public GameObject bullet_iceBall;
	public GameObject bullet_lanQiu;
	public GameObject bullet_ZhuiZong;
	public GameObject bullet_xiaoLiZi;
	public GameObject bullet_XinBullet;
	public GameObject effect_bengdou;
	public GameObject effect_lizi;
	public GameObject effect_daodan;
	public GameObject effect_ice;
	
	private Transform myTransform;
	private float atk;
	/// <summary>
	/// Impact prefab that InitData chooses and PlayEffect spawns.
	/// </summary>
	private GameObject effect;

	private EnumData.bulletDisplay bulletDisplay;
	/// <summary>
	/// Limits the baolie spawn of a superDaoDan bullet to once per activation; OnEnable clears it.
	/// </summary>
	private bool bombLie = false;
	private float mySpeed = 20f;
	private RaycastHit hit;
	private Ray ray;
	/// <summary>
	/// While XunZhang is set, hero bullets move at a fixed 18 whatever InitData passed; other
	/// bullets use mySpeed.
	/// </summary>
	public float Speed
	{
		get
		{
			if (Global.Instance.XunZhang){
				if (myTransform.CompareTag("HeroBullet"))
					return 18;
			}
			return mySpeed;
		}
		set
		{
			mySpeed = value;
		}
	}

	/// <summary>
	/// Hero bullets deal 65% damage while XunZhang is set, so atk 40 reads as 26. FixedUpdate
	/// compares enemy Hp against this value.
	/// </summary>
	public float ATK
	{
		get{
			if(myTransform.CompareTag("HeroBullet") &&  Global.Instance.XunZhang)
			{
				return atk * 0.65f;
			}else{
				return atk;
			}
		}
		set{
			atk = value;
		}
	}
	void OnAwake()
	{
	}

	void OnEnable()
	{
		if (myTransform == null)
			myTransform = transform;
		// Clears the per-flight state when a pooled bullet is switched on again.
		bombLie = false;
	}

    void OnDisable() 
    {
        // Only undoes the slow motion set in FixedUpdate; any other time scale is left as it is.
        if (Time.timeScale == Global.Instance.TimeScale)
            Time.timeScale = 1;
    }

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider _other) {
		///////////////////////////如果引竞信号弹遇到墙体则爆炸
		if (_other.CompareTag("MapBorder") || _other.CompareTag("BO_box")
			|| _other.CompareTag("Steel") || _other.CompareTag("Home") || _other.CompareTag("EnemyHome")){
			// Walls, boxes, steel and both homes stop any bullet. Any of these except the map
			// border is recorded in Global.Instance.ignoreGameObject before the bullet ends.
			if (!_other.CompareTag("MapBorder")){	
				Global.Instance.ignoreGameObject = _other.gameObject;
			}
			PlayEffect();
		}
		///////////////////////////如果是英雄的子弹打到敌人或者炸药包
		if (gameObject.CompareTag("HeroBullet")){
			// Hero bullets end on enemies, bosses, the listed structures and enemy bullets.
			if (_other.CompareTag("Npc") || _other.CompareTag("Boss")
				|| _other.CompareTag("guanglingta") || _other.CompareTag("diaobao")
				|| _other.CompareTag("NpcBullet")){
				if (!_other.CompareTag("MapBorder")){	
					Global.Instance.ignoreGameObject = _other.gameObject;
				}
				// With GangTieXia as the current hero tank the bullet is not ended here, so it
				// keeps flying through enemies.
				if (Global.Instance.CurCheckedTank != EnumData.HeroTank.GangTieXia){
					PlayEffect();
				}
			}
		}
		///////////////////////////如果是敌人的子弹打到英雄或者碑塔
		else if (gameObject.CompareTag("NpcBullet")){
			// Enemy bullets end on the hero, the listed towers, hero bullets and the cannon.
			if (_other.CompareTag("Hero") || _other.CompareTag("cibaota")  || _other.CompareTag("guanglingta" )
				|| _other.CompareTag("HeroBullet") || _other.CompareTag("HeroNormalBullet") || _other.CompareTag("cannon")){
				PlayEffect();
			}
		}
	}

	/// <summary>
	/// Raycasts 1.5 units ahead of a hero bullet and starts slow motion when it sees an Npc whose
	/// Hp is at most ATK. For an NpcAI, the Npc must also not be burning. For example, ATK 30
	/// against Hp 25 starts it, while Hp 31 does not.
	/// </summary>
	void FixedUpdate(){
		// Runs only when NpcManager.NpcTotalCount is 1 or less.
		if (NpcManager.NpcTotalCount > 1)
			return;
		if (myTransform.CompareTag("HeroBullet")){
			////////////////////////////如果是英雄的子弹
			if (Physics.Raycast(myTransform.position, myTransform.forward, out hit, 1.5f)){
				if (hit.collider.CompareTag("Npc")){	//瞄准中有敌人
					if (hit.collider.gameObject.GetComponent<NpcAI>()){	//坦克没有死
						if (hit.collider.gameObject.GetComponent<NpcAI>().Hp > ATK || hit.collider.gameObject.GetComponent<NpcAI>().burnEffect.activeSelf){
							return;
						}
					}else if (hit.collider.gameObject.GetComponent<NpcBossAI>()){	//搞定boss啦
						if (hit.collider.gameObject.GetComponent<NpcBossAI>().Hp > ATK){
							return;
						}
					}

					// Because of this check, Feature keeps the first enemy that started slow
					// motion.
					if (Time.timeScale != Global.Instance.TimeScale){
						Time.timeScale = Global.Instance.TimeScale;
						Global.Instance.Feature = hit.collider.gameObject;	////////////把当前敌人保存到全局////////////
					}
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Outside GameingA every bullet switches itself off instead of moving.
		if (Global.Instance.GameingA){
			///////////////////////////如果是英雄的子弹
			if (myTransform.CompareTag("HeroBullet")){
				// XunZhang doubles a hero bullet's scale and halves its collider size, so the hit
				// box in the world stays 0.6 by 1 by 0.8 either way.
				if (Global.Instance.XunZhang){
					// Comparing first means the scale and collider are written only when the mode
					// changes.
					if (myTransform.localScale != new Vector3(2,2,2)){
						myTransform.localScale = new Vector3(2,2,2);
						myTransform.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.5f, 0.4f);
					}
				}else{
					if (myTransform.localScale != Vector3.one){
						myTransform.localScale = Vector3.one;
						myTransform.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1, 0.8f);
					}
				}
			}
			// Moves along the bullet's own forward axis, so the rotation at spawn sets the
			// direction.
			myTransform.Translate(Vector3.forward * Speed * Time.deltaTime);
		}else{
			if (gameObject.activeSelf){
				gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Spawns the impact effect at the bullet and adds the baolie spawn for a hero superDaoDan. It
	/// then switches the bullet off.
	/// </summary>
	void PlayEffect(){
		Instantiate(effect, myTransform.position, Quaternion.identity);

		if (myTransform.CompareTag("HeroBullet")){
			if (bulletDisplay == EnumData.bulletDisplay.superDaoDan){
				if (!bombLie){
					bombLie = true;
					GameObject tiePi = (GameObject)Instantiate(baolie, transform.position, Quaternion.identity);
					tiePi.GetComponent<BaoLiManager>().BaoLie(myTransform.rotation);
				}
			}
		}
		if (gameObject.activeSelf){
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Call after spawning. It sets speed, damage and display, attaches the display prefab as a
	/// child at the bullet's position and picks the impact effect. zhuiZong has no case, so it gets
	/// no child and keeps whatever effect was set before.
	/// </summary>
	public void InitData(float _speed, float _atk, EnumData.bulletDisplay _display){
		Speed = _speed;		ATK = _atk;
		bulletDisplay = _display;
		GameObject displayLevel = null;
		switch (_display){
		case EnumData.bulletDisplay.bengdou:
			displayLevel = (GameObject)Instantiate(bullet_bengDou, transform.position, Quaternion.identity);
			effect = effect_daodan;
			break;
		case EnumData.bulletDisplay.dadaodan:
			displayLevel = (GameObject)Instantiate(bullet_daDaoDan, transform.position, Quaternion.identity);
			effect = effect_daodan;
			break;
		case EnumData.bulletDisplay.xiaodaodan:
			displayLevel = (GameObject)Instantiate(bullet_xiaoDaodan, transform.position, Quaternion.identity);
			effect = effect_daodan;
			break;
		case EnumData.bulletDisplay.xiaolizi:
			displayLevel = (GameObject)Instantiate(bullet_xiaoLiZi, transform.position, Quaternion.identity);
			effect = effect_bengdou;
			break;
		case EnumData.bulletDisplay.xinBullet:
			displayLevel = (GameObject)Instantiate(bullet_XinBullet, transform.position, Quaternion.identity);
			effect = effect_daodan;
			break;
		case EnumData.bulletDisplay.superDaoDan:
			displayLevel = (GameObject)Instantiate(bullet_superDaodan, transform.position, Quaternion.identity);
			effect = effect_daodan;
			break;
		case EnumData.bulletDisplay.shayuDaoDan:
			displayLevel = (GameObject)Instantiate(bullet_shayuDaodan, transform.position, Quaternion.identity);
			effect = effect_daodan;
			break;
		case EnumData.bulletDisplay.lanQiu:
			displayLevel = (GameObject)Instantiate(bullet_lanQiu, transform.position, Quaternion.identity);
			effect = effect_daodan;
			break;
		case EnumData.bulletDisplay.iceBall:
			displayLevel = (GameObject)Instantiate(bullet_iceBall, transform.position, Quaternion.identity);
			effect = effect_ice;
			break;
		}
		if(displayLevel != null)
			displayLevel.transform.parent = transform;
	}
}
