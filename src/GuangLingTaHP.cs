/*
 * Tracks a tower's hit points and shows them on a bar that stays hidden until the first damage.
 * Hits from three player tags reduce HP through its setter. When HP reaches zero or below, the
 * setter spawns the death effect, adds gold, score and the bonus to Global and destroys the parent
 * object.
 */
using UnityEngine;
/// <summary>
/// 光棱塔生命值
/// </summary>
public class GuangLingTaHP :MonoBehaviour
{
	#region 数据
	//血量条
	private HpBar hpValue;
	//血量条prefab
	public GameObject hpBar;
	//爆炸特效
	public GameObject effectDie;
	//生命值；
	private float hp;
	//击毁光棱塔的玩家得分
	private int score;
	//金币
	private int gold;
	#endregion
	
	#region
	// Use this for initialization
	void Start ()
	{
		//设置血量
		hp = TankData.Instance.GuangLingTaHP;
		//这是血量条
		GameObject _hpBar = (GameObject) Instantiate(hpBar, transform.position, Quaternion.identity);
		// Scaled smaller than the DiaoBao bar; it is parented to the tower so it follows it.
		_hpBar.transform.localScale = new Vector3(0.006f, 0.006f, 0.006f);
		hpValue = _hpBar.GetComponent<HpBar>();
		//设置血量条的高度
		hpValue.TankHeight = gameObject.collider.bounds.size.y;
		
		hpValue.Target = transform;
		hpValue.HpValue = hp;
		hpValue.MaxHp = hp;
		_hpBar.transform.parent = transform;
		// The bar stays hidden until the HP setter reactivates it on the first hit.
		_hpBar.SetActive(false);
	}
	void OnTriggerEnter(Collider _other)
	{
		if (hp <= 0)
		{//已经死亡，不在进行检测；
			// Destroy is deferred to the end of the frame, so this stops same-frame hits from
			// repeating the rewards.
			return;
		}
		if (_other.CompareTag("cannon"))
		{
			HP = HP - _other.transform.GetComponent<Cannon>().ATK;
		}
		if (_other.CompareTag("HeroBullet"))
        {
			HP = HP - _other.transform.GetComponent<Straight_Bullet>().ATK;
		}
		if (_other.CompareTag("HeroNormalBullet"))
		{
			HP = HP - _other.transform.GetComponent<NorBullet>().atk;
		}
	}
	public float HP
	{
		get { return hp; }

		set
		{
			hp = value;
			if (hpValue)
			{
				hpValue.HpValue = value;
				// Every hit makes the bar visible, including the first one.
				NGUITools.SetActive(hpValue.gameObject, true);
			}
			if (hp <= 0)
			{
                Instantiate(effectDie, transform.position, Quaternion.identity);
                // gold and score are never assigned, so both add 0.
                Global.Instance.CurGolds += gold;
                Global.Instance.CurScores += score;
                Global.Instance.AddBound(121);
				// Destroys the parent, so the whole tower goes and not only this hit-point object.
				Destroy(transform.parent.gameObject);
			}
		}
	}
	#endregion
}
