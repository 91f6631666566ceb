/*
 * Runs a tower that shoots one bullet at an Npc once its top part is active. An Npc entering the
 * trigger while the tower is idle becomes the target, plays the ready sound and sets `openFire`.
 * After CiBaoTaFireCd seconds Update fires at that target if it still exists. Update then clears
 * the target so the next entry can claim one.
 */
using UnityEngine;

/// <summary>
/// 刺包塔信息
/// </summary>
[RequireComponent(typeof(BulletManager))]
public class CiBaoTa : MonoBehaviour
{
	#region 数据
	//声音组件
	public AudioClip clipBuilt;
    public AudioClip clipReady;
    public AudioClip clipFire;
    //子弹bullet
    public GameObject bullet;
    //刺包塔顶端
	public GameObject ciBaoTaTop;
    //子弹Point
    public Transform bulletPoint;
    //子弹控制器
    private BulletManager bulletM;
    //是否开火
    private bool openFire;
    private bool build;//是否被造好
    //开火计时器；
    private float timer;
	//目标
	private Transform target;
	#endregion

	// Use this for initialization
    void Awake()
    {
        bulletM = gameObject.GetComponent<BulletManager>();
    }
    void Start()
    {
        bulletM.InitTsuihikidanBullet(bullet, bulletPoint, 2, TankData.Instance.CiBaoTaBulletSpeed,
                                       TankData.Instance.CiBaoTaATK);
	}
	void OnTriggerEnter(Collider _other)
	{
		//检测到npc;
		if (ciBaoTaTop.activeSelf && _other.CompareTag ("Npc") && !openFire)
		{
            // Only an entry while idle starts a shot; an Npc already inside the trigger does not
            // fire the event again.
            AudioManager.Instance.Play(clipReady, transform,false).Play();
			openFire = true;
            target = _other.transform;
		}
	}
	// Update is called once per frame
	void Update ()
	{
        // The built sound plays once, on the first frame the top is found active; until then any
        // target is dropped.
        if (!build)
        {
            if (ciBaoTaTop.activeSelf)
            {
                build = true;
                AudioManager.Instance.Play(clipBuilt, transform, false).Play();
            }
            else
            {
                if (target != null)
                {
                    target = null;
                }
            }
        }
		//开火
		if (openFire)
		{
            timer += Time.deltaTime;
            // The shot goes off after the delay, not on detection.
            if (timer >= TankData.Instance.CiBaoTaFireCd)
			{
				openFire = false;
				timer = 0;
                if (target != null)
                {
                    bulletM.LaunchBullet(target);
                    AudioManager.Instance.Play(clipFire, transform, false).Play();
                }
                // Cleared whether or not a shot was fired, so no stale reference carries over to
                // the next cycle.
                target = null;
			}
		}
	}
}
