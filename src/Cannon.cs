/*
 * Moves a shell forward, trailing effect clones every fifth frame, and deactivates it on reaching
 * the map border or a rampart. Its attack is recomputed on each enable as three times the global
 * tank attack, truncated to int; for example, 10.5 gives 31.
 */
using UnityEngine;

public class Cannon : MonoBehaviour {


    private float mySpeed = 20.0f;
    private int atk;
    public GameObject effect;
    private bool move;
    private Transform myTransform;

    private void OnAwake()
    {
    
    }

    private void OnEnable()
    {
        if (myTransform == null)
        {
            myTransform = transform;
        }
        move = true;
        myTransform = transform;

        atk = (int)(Global.Instance.TankATKForCheck * 3f);
    }

	void Start () 
    {
	
	}

    void OnTriggerEnter(Collider _other)
    {
        if (_other.CompareTag("MapBorder"))
        {
            gameObject.SetActive(false);
        }
        if (_other.CompareTag("Rampart"))
        {
            gameObject.SetActive(false);
        }
    }

	void Update () 
    {
	    if (move)
        {
            myTransform.Translate(Vector3.forward * Speed * Time.deltaTime);
            if (Time.frameCount % 5 == 0)
            {
                // Effects land -2 to 1 units off on x and z. Frames divisible by 10 are also
                // divisible by 5, so sound alternates: frame 5 plays, frame 10 is silent, frame 15
                // plays.
                GameObject _obj = (GameObject)Instantiate(effect, new Vector3(myTransform.position.x + Random.Range(-2, 2), myTransform.position.y, myTransform.position.z + Random.Range(-2, 2)), Quaternion.identity);
                if (Time.frameCount % 10 == 0)
                {
                    _obj.GetComponent<AudioSource>().enabled = false;
                }
            }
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
}
