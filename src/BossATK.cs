using UnityEngine;
/// <summary>
/// 脚底攻击特效
/// </summary>
public class BossATK : MonoBehaviour
{
    public GameObject atk;
    public GameObject hero;
	// Use this for initialization
	void Start () {
        // The blast goes off 3 seconds after spawn, then damage is checked 0.5 seconds later.
        Invoke("StartATK", 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 开始攻击
    /// </summary>
    private void StartATK()
    {
        Instantiate(atk, transform.position, Quaternion.identity);
        Invoke("ATKOver", 0.5f);
    }

    /// <summary>
    /// 攻击完成
    /// </summary>
    private void ATKOver()
    {
        hero = GameObject.FindGameObjectWithTag("Hero");
        // Only a hero within 2 units at damage time is hit; the hero is looked up again in case it
        // changed or died.
        if (hero != null && Vector3.Distance(hero.transform.position, transform.position) < 2)
        {
            // One hit of 1000 is applied once; the marker then destroys itself.
            Hero.Instance.Hp -= 1000;
        }

        Destroy(gameObject);
    }
}
