/*
 * Runs a tower that fires at an Npc entering its trigger, but only at one whose Hp is below its
 * MaxHp. The shot goes off in the same trigger call. `openFire` then blocks further targets until
 * Update has counted GuangLingTaFireCd seconds.
 */
using UnityEngine;

/// <summary>
/// 光棱塔
/// </summary>
[RequireComponent(typeof(BulletManager))]
public class GuangLingTa : MonoBehaviour
{
	#region 数据
	//子弹
	public GameObject bullet;
	//子弹出口
	public Transform bulletPoint;
    //子弹控制器
    private BulletManager bulletM;
	//是否开火
	private bool openFire;
	//开火计时器
	private float timer;
	private Transform target;
	#endregion
	#region 方法
	// Use this for initialization
    void Awake()
    {
        bulletM = gameObject.GetComponent<BulletManager>();
    }
    void Start()
    {
        bulletM.InitTsuihikidanBullet(bullet, bulletPoint, 2, TankData.Instance.GuangLingTaBulletSpeed,
                                       TankData.Instance.GuangLingTaATK);
	}
	void OnTriggerEnter(Collider _other)
	{
		//检测到npc;
		if (_other.CompareTag ("Npc") && !openFire && _other.GetComponent <NpcAI >().Hp <_other.GetComponent <NpcAI >().MaxHp )
		{
			openFire = true;
            target = _other.transform;
			// The bullet launches at once. Only the cooldown waits in Update.
			bulletM.LaunchBullet(target);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		//开火
		if (openFire)
		{
            timer += Time.deltaTime;
            if (timer >= TankData.Instance.GuangLingTaFireCd)
			{
				openFire = false;
				timer = 0;
                // The target is released when the cooldown ends, and nothing reads it after the
                // launch.
                target = null;
			}
		}
	}
    #endregion
}
