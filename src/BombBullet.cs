/*
 * Drops a bomb along its local down axis until it touches the map border or a rampart, then
 * scatters three explosion effects around the impact and deactivates. The start position is
 * remembered on the first enable and restored on every disable, so each reuse falls from the same
 * spot.
 */
using UnityEngine;
using System.Collections;

public class BombBullet : MonoBehaviour {


    private float mySpeed = 20.0f;
    private int atk = 2;
    public GameObject effect;
    private bool move;
    private Transform myTransform;

    private int temp;

    private Vector3 myPosition = Vector3.zero;

    private void OnAwake()
    {
        myTransform = transform;
    }

    private void OnEnable()
    {
        if (myTransform == null)
        {
            myTransform = transform;
            myPosition = transform.position;
        }
        move = true;

        temp = 0;
    }

    private void OnDisable()
    {
        myTransform.position = myPosition;
    }

	void Start () 
    {
	
	}

    void OnTriggerEnter(Collider _other)
    {
        if (!move)
        {
            return;
        }

        if (_other.CompareTag("MapBorder"))
        {
            StartCoroutine("PlayEffect");
        }

        if (_other.CompareTag("Rampart"))
        {
            StartCoroutine("PlayEffect");
        }
    }

	void Update () 
    {
	    if (move)
        {
            myTransform.Translate(Vector3.down * Speed * Time.deltaTime);
        }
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

    IEnumerator PlayEffect()
    {
        while (true)
        {
            if (move)
            {
                move = false;
            }
            for (int i = 0; i < 3; i++)
            {
                // Int Random.Range puts each effect -6 to 5 units off on x and z, at ground height
                // y = 0; only the first of the three keeps its AudioSource enabled.
                GameObject _obj = (GameObject)Instantiate(effect, new Vector3(myTransform.position.x + Random.Range(-6, 6), 0.0f, myTransform.position.z + Random.Range(-6, 6)), Quaternion.identity);
                if (i != 0)
                {
                    _obj.GetComponent<AudioSource>().enabled = false;
                }
            }
            temp++;
            if (temp >= 1)
            {
                // temp reaches 1 on the first pass, so the object deactivates at once, which stops
                // this coroutine before the wait ends.
                gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.3f);
        }
    }
}
