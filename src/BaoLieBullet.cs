/*
 * Flies a projectile forward and, when its split flag is set, bursts into four pooled straight
 * bullets. The burst comes either after a random travel distance or on hitting a blocking tag. A
 * BulletManager on the same object, made mandatory by the attribute, holds that pool. Update fills
 * the pool on the first frame it finds no manager reference, and LaunchBullet with four points
 * fires one pooled bullet from each point.
 */
using UnityEngine;

[RequireComponent(typeof(BulletManager))]

public class BaoLieBullet : MonoBehaviour {

    private float mySpeed = 20.0f;
    private int atk;
    public GameObject bullet;
    public GameObject effect_daodan;
    public Transform bulletPoint01;
    public Transform bulletPoint02;
    public Transform bulletPoint03;
    public Transform bulletPoint04;

    private bool move;
    private bool baolie;

    private Transform myTransform;

    private float dis;
    private float targetDis;

    BulletManager bulletM;

    private void OnAwake()
    {
        myTransform = transform;
        bulletM = transform.GetComponent<BulletManager>();
    }

    private void OnEnable()
    {
        if (myTransform == null)
        {
            myTransform = transform;
        }
        move = true;
        dis = 0.0f;
        // The int overload of Random.Range returns 6 to 11, so the burst distance is a whole
        // number of units, rolled again on each enable.
        targetDis = Random.Range(6, 12);
    }

	void Start () 
    {
	
	}

    void OnTriggerEnter(Collider _other)
    {

        if (_other.CompareTag("MapBorder") ||
            _other.CompareTag("BO_box") ||
            _other.CompareTag("Steel") ||
            _other.CompareTag("Rampart") ||
            _other.CompareTag("Hero") || _other.CompareTag("cannon") || _other.CompareTag("HeroBullet"))
        {
            gameObject.SetActive(false);
            Instantiate(effect_daodan, myTransform.position, Quaternion.identity);
            if (BaoLie)
            {
                bulletM.LaunchBullet(bulletPoint01, bulletPoint02, bulletPoint03, bulletPoint04);
                dis = 0.0f;
                gameObject.SetActive(false);
            }
        }
    }

	void Update () 
    {
        if (bulletM == null)
        {
            bulletM = myTransform.GetComponent<BulletManager>();
            // Ten bullets at speed 10 and attack 200, launched from bulletPoint01 by default; they
            // are separate scene objects, so they keep flying after this object deactivates.
            bulletM.InitBullet(bullet, bulletPoint01, 10, 10.0f, 200, EnumData.bulletDisplay.bengdou);
        }


        if (move)
        {
            if (BaoLie)
            {
                dis += Speed * Time.deltaTime;
                // Example: at speed 20 and a roll of 8, dis passes 8 after about 0.4 s of frames,
                // then resets so a re-enabled bullet starts from zero.
                if (dis >= targetDis)
                {
                    bulletM.LaunchBullet(bulletPoint01, bulletPoint02, bulletPoint03, bulletPoint04);
                    dis = 0.0f;
                    gameObject.SetActive(false);
                    Instantiate(effect_daodan, myTransform.position, Quaternion.identity);
                }
            }

            myTransform.Translate(Vector3.forward * Speed * Time.deltaTime);
        }
	}

    public bool BaoLie
    {
        get {return baolie;}
        set { baolie = value; }
    }

    public float Speed
    {
        get { return mySpeed; }
        set { mySpeed = value; }
    }

    public int ATK
    {
        get { return atk; }
        set { atk = value; }
    }

    public void InitData(float _speed, int _atk)
    {
        Speed = _speed;
        ATK = _atk;
    }
}
