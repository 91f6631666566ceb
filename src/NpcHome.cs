/*
 * A destructible base that loses one hit point per HeroBullet trigger and mirrors them on a health
 * bar spawned in Start. At zero it plays a staggered burst of effects and then destroys itself.
 * The Hp setter only updates the bar, awards and starts the death sequence once Start has set
 * hpValue.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 二基地脚本
/// </summary>
public class NpcHome : MonoBehaviour
{
    public GameObject effect;
    public GameObject hpBar;

    private HpBar hpValue;

    private int temp;
    private int hp = 5;
    /// <summary>
    /// Each hit from a HeroBullet lowers this by one while the base stands; the setter awards the
    /// bound and starts DieEffect once it reaches zero.
    /// </summary>
    public int Hp
    {
        set
        {
            hp = value;
            if (hpValue)
            {

                hpValue.HpValue = value;

                // OnTriggerEnter decrements only while Hp > 0, so this branch runs once, on the
                // hit that takes 1 to 0.
                if (Hp <= 0)
                {
                    Global.Instance.AddBound(127);
                    StartCoroutine("DieEffect");
                }

            }
        }
        get
        {
            return hp;
        }
    }

    private void Start()
    {
        GameObject _hpBar = (GameObject)Instantiate(hpBar, transform.position, Quaternion.identity);
        _hpBar.transform.localScale = new Vector3(0.006f, 0.006f, 0.006f);
        hpValue = _hpBar.GetComponent<HpBar>();
        hpValue.TankHeight = gameObject.collider.bounds.size.y;
        hpValue.Target = transform;
        hpValue.HpValue = Hp;
        hpValue.MaxHp = Hp;
        // Parented to the base, so the bar is destroyed along with it.
        _hpBar.transform.parent = transform;
    }

    void OnTriggerEnter(Collider _other)
    {
        if (_other.CompareTag("HeroBullet") && Hp > 0)
        {
            Hp--;
        }
    }

    void Update()
    {

    }

    IEnumerator DieEffect()
    {
        while (true)
        {
            // temp runs 1 to 7 with one effect each, about 0.3 s apart. On the seventh step
            // Destroy is called, but Unity defers it to the end of the frame, so that seventh
            // effect still spawns.
            if (temp >= 7)
            {
                break;
            }
            temp++;
            if (temp >= 7)
            {
                Destroy(gameObject);
            }
            Instantiate(effect, new Vector3(transform.position.x + Random.Range(-2f, 2f), transform.position.y, transform.position.z + Random.Range(-2f, 2f)), Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
        }
    }
}
