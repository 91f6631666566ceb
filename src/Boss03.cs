/*
 * Runs a boss that fires one straight bullet whenever the hero lines up with it on x (within 0.5,
 * with a z gap under 16) or on z (within 0.5). The openFire latch then blocks further shots for
 * DiaoBaoFireCd seconds. Start reads its stats, builds an optional floating HP bar and fills a
 * four-bullet pool. Trigger hits lower HP, and the HP setter updates the bar and, at zero, pays
 * gold and score and destroys the parent object.
 */
using UnityEngine;

[RequireComponent(typeof(StraightBulletManager))]
public class Boss03 : MonoBehaviour
{
	private float hp;
	
	private int score;
	private int gold;
	
	private HpBar hpValue;
	
	public GameObject hpBar;
	public GameObject effect;
	
	public GameObject bullet;
	public Transform bulletPoint01;
	public Transform bulletPoint02;
	public Transform bulletPoint03;
	public Transform bulletPoint04;
	
	private Transform myTransform;
	private GameObject hero;
	
	private StraightBulletManager bulletM;
	
	private bool openFire;
	private float timer;
	
	private void Start()
	{
		hp = TankData.Instance.Boss03HP;
		
		bulletM = this.gameObject.GetComponent<StraightBulletManager>();
		myTransform = this.transform;
		
		// Rewards scale with the selected level; for example level 3 gives a score of 75 and 50 +
		// 30 = 80 gold.
		score = 25 * Global.Instance.CurCheckedLevel;
		gold = 50 + 10 * Global.Instance.CurCheckedLevel;
		
		if(hpBar != null)
		{
			// The bar is shrunk, given the collider height and parented to this boss, so it
			// follows the boss and is destroyed along with it.
			GameObject _hpBar = (GameObject)Instantiate(hpBar, transform.position, Quaternion.identity);
			_hpBar.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			
			hpValue = _hpBar.GetComponent<HpBar>();
			hpValue.TankHeight = gameObject.collider.bounds.size.y;
			hpValue.Target = transform;
			hpValue.HpValue = hp;
			hpValue.MaxHp = hp;

			_hpBar.transform.parent = transform;
		}
		
		bulletM.InitBullet(
			bullet, 
			bulletPoint01.transform, 
			4, 
			TankData.Instance.DiaoBaoBulletSpeed, 
			TankData.Instance.DiaoBaoATK, 
			EnumData.bulletDisplay.bengdou,
			"NpcBullet",
			0);
	}
	
	private void OnTriggerEnter(Collider _other)
	{
		// Hits after death are ignored, so the reward in the HP setter is paid once.
		if(HP <= 0)
		{
			return;
		}
		
		if(_other.CompareTag("cannon"))
		{
			HP -= _other.transform.GetComponent<Cannon>().ATK;
		}
		if(_other.CompareTag("HeroNormalBullet"))
		{
			HP -= _other.transform.GetComponent<NorBullet>().atk;
		}
		if(_other.CompareTag("HeroBullet"))
		{
			HP -= _other.transform.GetComponent<Straight_Bullet>().ATK;
		}
	}
	
	private void Update()
	{
		// Does nothing unless GameingA is set.
		if(!Global.Instance.GameingA)
		{
			return;
		}
		
		// The hero is looked up by tag and cached; while none exists, the search repeats each
		// frame and nothing else runs.
		if(hero == null)
		{
			hero = GameObject.FindGameObjectWithTag("Hero");
			if(hero == null)
			{
				return;
			}
		}
		
		// The x alignment test runs first and the z test runs only if it fails; the side the hero
		// is on decides which of the four bullet points fires.
		if(Mathf.Abs(myTransform.position.x - hero.transform.position.x) < 0.5f && Mathf.Abs(myTransform.position.z - hero.transform.position.z) < 16)
		{
			if(!openFire)
			{
				if(myTransform.position.z > hero.transform.position.z)
				{
					openFire = true;
					bulletM.LaunchBullet(bulletPoint04, 0);
				}
				else
				{
					openFire = true;
					bulletM.LaunchBullet(bulletPoint02, 0);
				}
			}
		}
		else if(Mathf.Abs(myTransform.position.z - hero.transform.position.z) < 0.5f)
		{
			if(!openFire)
			{
				if(myTransform.position.x > hero.transform.position.x)
				{
					openFire = true;
					bulletM.LaunchBullet(bulletPoint03, 0);
				}
				else
				{
					openFire = true;
					bulletM.LaunchBullet(bulletPoint01, 0);
				}
			}
		}
		
		// The latch clears DiaoBaoFireCd seconds after a shot, so at most one shot fires per
		// cooldown.
		if(openFire)
		{
			timer += Time.deltaTime;
			if(timer >= TankData.Instance.DiaoBaoFireCd)
			{
				openFire = false;
				timer = 0;
			}
		}
	}
	
	public float HP
	{
		get
		{
			return hp;
		}
		set
		{
			hp = value;
			
			if(hpValue)
			{
				hpValue.HpValue = value;
				NGUITools.SetActive(hpValue.gameObject, true);
			}

			if(hp <= 0)
			{
				Instantiate(effect, this.transform.position, Quaternion.identity);
				
				Global.Instance.CurGolds += gold;
				Global.Instance.CurScores += score;
				
				Global.Instance.AddBound(127);
				
				// Destroys the parent object along with this boss, so this object needs a parent.
				Destroy(transform.parent.gameObject);
			}
		}
	}
}
