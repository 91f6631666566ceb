/*
 * Flies a non-pooled bullet forward at the global bullet speed with a quarter of the global tank
 * attack, kept as a float (10 gives 2.5). It is destroyed with an impact effect when it touches
 * any listed tag.
 */
using UnityEngine;

public class NorBullet : MonoBehaviour {
       
    private float mySpeed;
    [HideInInspector]
    public float atk;

    public GameObject effect;
	void Start () 
    {
        mySpeed = Global.Instance.BulletSpeedForCheck;
        atk =Global.Instance.TankATKForCheck/4f;
	}

    void OnTriggerEnter(Collider _other)
    {
        // Contacts with the object held in Global.ignoreGameObject pass through without effect.
        if (_other.gameObject == Global.Instance.ignoreGameObject)
        {
            return;
        }

        if (_other.CompareTag("MapBorder")  ||
            _other.CompareTag("BO_box")     ||
            _other.CompareTag("Steel")      ||
            _other.CompareTag("Rampart")    ||
            _other.CompareTag("Home")       ||
            _other.CompareTag("EnemyHome") || 
            _other.CompareTag("guanglingta") || 
            _other.CompareTag("diaobao") || 
            _other.CompareTag("NpcBullet")  ||
            _other.CompareTag("Npc"))
        {
            PlayEffect();
            Destroy(gameObject);
        }
    }
	void Update () 
    {
        if (Global.Instance.GameingA)
        {
            transform.Translate(Vector3.forward * mySpeed * Time.deltaTime);
        }
        else
        {
            // Whenever GameingA is false, every live bullet removes itself on its next frame.
            Destroy(gameObject);
        }
	}

    private void PlayEffect()
    {
        Instantiate(effect, transform.position, Quaternion.identity);
    }
}
