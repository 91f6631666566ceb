using UnityEngine;
using System.Collections;

/// <summary>
/// The player's base. Each enemy shell that reaches it (or a ZiBao tank ramming it) costs one Hp;
/// at 0 play pauses, the base explodes, and the battle is lost.
/// </summary>
public class Home : MonoBehaviour
{
	private static Home instance;
	public static Home Instance {
		get { return instance; }
	}

	public GameObject effect;
	/// <summary>
	/// Optional bar prefab carrying HpBar.
	/// </summary>
	public GameObject hpBar;

	private HpBar hpValue;
	private float hp = 5;

	/// <summary>
	/// Once at 0 it stays there: Hero, UIGame and PropsManager read an Hp of 0 or less as "the base
	/// has fallen".
	/// </summary>
	public float Hp {
		get { return hp; }
		set {
			if (hp <= 0)
				return;
			hp = value;
			if (hpValue)
				hpValue.HpValue = hp;
			if (hp <= 0) {
				Global.Instance.GamePause = true;
				StartCoroutine("DieEffect");
			}
		}
	}

	void Awake() {
		instance = this;
	}

	void Start() {
		if (hpBar != null) {
			GameObject _hpBar = (GameObject)Instantiate(hpBar, transform.position, Quaternion.identity);
			_hpBar.transform.localScale = new Vector3(0.006f, 0.006f, 0.006f);
			hpValue = _hpBar.GetComponent<HpBar>();
			hpValue.TankHeight = gameObject.collider.bounds.size.y;
			hpValue.Target = transform;
			hpValue.HpValue = hp;
			hpValue.MaxHp = hp;
			_hpBar.transform.parent = transform;
		}
	}

	void OnTriggerEnter(Collider _other) {
		if (_other.CompareTag("NpcBullet") || _other.CompareTag("BaoLieBullet"))
			Hp--;
	}

	/// <summary>
	/// Seven explosions within ±2 on x and z, 0.3 s apart, then the lost battle is reported.
	/// </summary>
	IEnumerator DieEffect() {
		for (int i = 0; i < 7; i++) {
			Instantiate(effect, new Vector3(transform.position.x + Random.Range(-2f, 2f), transform.position.y, transform.position.z + Random.Range(-2f, 2f)), Quaternion.identity);
			yield return new WaitForSeconds(0.3f);
		}
		if (Global.Instance.GameingA) {
			Global.Instance.overKind = EnumData.OverKind.Fail;
			Global.Instance.GameOver = true;
		}
	}
}
