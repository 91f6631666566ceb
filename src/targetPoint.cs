/*
 * Trigger in a chain: when a Hero-tagged object enters, it calls AddBound(123), activates next if
 * set, and destroys itself.
 */
using UnityEngine;

public class targetPoint : MonoBehaviour
{
    public GameObject next;
    void Start()
    {

    }

    void OnTriggerEnter(Collider _other)
    {
        if (_other.CompareTag("Hero"))
        {
            Global.Instance.AddBound(123);
            if (next != null)
            {
                next.SetActive(true);
            }
            Destroy(gameObject);
        }
    }

    void Update()
    {

    }

}
