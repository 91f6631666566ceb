/*
 * Runs a defensive building that fires straight bullets at the hero along one of four axes when
 * the hero lines up with it. Awake reads the hp from TankData, and Start gives that value to a
 * health bar as both current and maximum. All damage goes through the HP setter. The setter
 * refreshes and shows the bar and, at zero or below, spawns the effect, awards the bonus and
 * destroys the building. In Update, `openFire` doubles as the cooldown flag, so a new shot is
 * allowed only after DiaoBaoFireCd seconds.
 */
using UnityEngine;

/// <summary>
/// 吊包防御建筑
/// </summary>
/// <remarks>2015/03/10</remarks>
[RequireComponent(typeof(StraightBulletManager))]
public class DiaoBao:MonoBehaviour
{
	//血量条

	private HpBar hpValue;
	//血量条prefab
	public GameObject hpBar;
	//爆炸特效
	public GameObject effect;
    //子弹
    public GameObject bullet;
    //子弹出口
    public Transform bulletPoint01;
    /// <summary>
    /// Update fires from 04 when the hero is at lower z, 02 at higher z, 03 at lower x and 01 at
    /// higher x.
    /// </summary>
    public Transform bulletPoint02;
    public Transform bulletPoint03;
    public Transform bulletPoint04;
    //transform
    private Transform myTransform;
    //英雄
    private GameObject hero;
    //子弹控制器
    private StraightBulletManager bulletM;
    //是否开火
    private bool openFire;
    //计时器
    private float timer;
    //生命值
    private float hp;

    #region 方法
    void Awake()
    {
        // Set in Awake so the value is ready before Start copies it into the bar.
        hp = TankData.Instance.DiaoBaoHP;
        bulletM = gameObject.GetComponent<StraightBulletManager>();
        myTransform = transform;
    }
    void Start()
    {
        if (hpBar != null)
        {
            GameObject _hpBar = (GameObject)Instantiate(hpBar, transform.position, Quaternion.identity);
            _hpBar.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            hpValue = _hpBar.GetComponent<HpBar>();
            hpValue.TankHeight = gameObject.collider.bounds.size.y;
            hpValue.Target = transform;
            hpValue.HpValue = hp;
            hpValue.MaxHp = hp;
            // Parenting the bar makes it follow the building and get destroyed with it.
            _hpBar.transform.parent = transform;
        }
        bulletM.InitBullet(bullet, bulletPoint01.transform, 4, TankData.Instance.DiaoBaoBulletSpeed, TankData.Instance.DiaoBaoATK, EnumData.bulletDisplay.bengdou, "NpcBullet", 0);

    }
    void OnTriggerEnter(Collider _other)
    {
        // Destroy takes effect only at the end of the frame, so this guard stops later hits in the
        // same frame from running the death branch again.
        if (hp <= 0)
        {
            return;
        }
        if (_other.CompareTag("cannon"))
        {
            HP -= _other.transform.GetComponent<Cannon>().ATK;
        }
        if (_other.CompareTag("HeroNormalBullet"))
        {
            HP -= _other.transform.GetComponent<NorBullet>().atk;
        }
        if (_other.CompareTag("HeroBullet"))
        {
            HP -= _other.transform.GetComponent<Straight_Bullet>().ATK;
        }
    }
    /// <summary>
    /// 吊包的生命值
    /// </summary>
    public float HP
    {
        get
        {
            return hp;
        }
        set
        {
            hp = value;
            if (hpValue)
            {
                hpValue.HpValue = value;
                // The bar is shown again on every damage, even when the hp has not reached zero.
                NGUITools.SetActive(hpValue.gameObject, true);
            }
            if (hp <= 0)
            {
                Instantiate(effect, transform.position, Quaternion.identity);
                Global .Instance .AddBound (125);
                Destroy(gameObject);
            }
        }
    }
    void Update()
    {
        if (!Global.Instance.GameingA)
        {
            return;
        }
        if (!hero)
        {
            hero = GameObject.FindGameObjectWithTag("Hero");
            if (!hero)
            {
                return;
            }
        }
        //子弹打出，上下左右

        if (Mathf.Abs(myTransform.position.x - hero.transform.position.x) < 0.5f)
        {
            if (Mathf.Abs(myTransform.position.z - hero.transform.position.z) < 16)
            {
                if (!openFire)
                {
                    if (myTransform.position.z > hero.transform.position.z)
                    {
                        //发射子弹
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

        }
        else
        {
            // The row shot along x has no distance limit.
            if (Mathf.Abs(myTransform.position.z - hero.transform.position.z) < 0.5f)
            {
                if (!openFire)
                {
                    if (myTransform.position.x > hero.transform.position.x)
                    {
                        openFire = true;  //发射子弹
                        bulletM.LaunchBullet(bulletPoint03, 0);
                    }
                    else
                    {
                        openFire = true;
                        bulletM.LaunchBullet(bulletPoint01, 0);
                    }
                }
            }
        }

        // The timer runs only while `openFire` is set and is zeroed on release, so each shot waits
        // a full cooldown.
        if (openFire)
        {
            timer = timer + Time.deltaTime;
            if (timer >= TankData.Instance.DiaoBaoFireCd)
            {
                openFire = false;
                timer = 0;
            }
        }
    }
    #endregion

}
