using UnityEngine;

/// <summary>
/// A pickup or a gear on the field. Hero.OnTriggerEnter gives what its tag names; the pickup goes once
/// the living hero has touched it, so it is taken only once.
/// </summary>
public class PropPickup : MonoBehaviour
{
	void OnTriggerEnter(Collider _other) {
		if (_other.CompareTag("Hero") && Hero.Instance.Hp > 0) {
			Destroy(gameObject);
		}
	}
}
