using UnityEngine;

/// <summary>
/// Boss 02's body, next to Boss02 (which drives it): HP, speed, shells, gold and score from
/// TankData's Boss02 values, the turns Boss02 asks for (0.1 s each, IsRotate meanwhile), the
/// boss bar, and damage and death as for NpcAI (gold, score, one enemy fewer).
/// </summary>
[RequireComponent(typeof(StraightBulletManager))]
public class NpcBossAI : MonoBehaviour
{
	public StraightBulletManager bulletM;
	public GameObject bullet;
	public GameObject effectDie;
	public Transform bulletPointCenter01;
	public Transform bulletPointLeft;
	public Transform bulletPointRight;
	public Vector3 direction;
	public GameObject effectKuangBao;
	public GameObject effectMiaoZhun;
	public float maxHp;
	public bool IsRotate;
	public Transform myTransform;
	public float Speed;

	private float hp;
	private int gold, score;

	public float Hp {
		get { return hp; }
		set {
			if (hp <= 0)
				return;
			hp = value;
			// The boss bar, as Boss01 shows it.
			if (UIGame.Instance) {
				UIGame.Instance.bossHp.gameObject.SetActive(hp > 0);
				UIGame.Instance.bossHp.fillAmount = hp / maxHp;
			}
			if (hp <= 0) {
				Global.Instance.CurGolds += gold;
				Global.Instance.CurScores += score;
				for (int i = 0; i < 5; i++)
					Instantiate(effectDie, new Vector3(myTransform.position.x + Random.Range(-2f, 2f), myTransform.position.y, myTransform.position.z + Random.Range(-2f, 2f)), Quaternion.identity);
				Destroy(gameObject);
				NpcManager.NpcCurrentCount--;
			}
		}
	}

	void Awake() {
		myTransform = transform;
		bulletM = GetComponent<StraightBulletManager>();
	}

	public void SetAIData() {
		maxHp = TankData.Instance.Boss02HP;
		hp = maxHp;
		Speed = TankData.Instance.Boss02Speed;
		gold = TankData.Instance.Boss02Gold;
		score = TankData.Instance.Boss02Score;
		// Removed with the battlefield, as NpcAI.
		if (NpcManager.Instance)
			transform.parent = NpcManager.Instance.transform;
		// Boss02 fires from pool 1.
		bulletM.InitBullet(bullet, bulletPointCenter01, TankData.Instance.Boss02BulletCap, TankData.Instance.Boss02BulletSpeed,
			TankData.Instance.Boss02ATK, EnumData.bulletDisplay.bengdou, "NpcBullet", 1);
	}

	public void MoveToBack() {
		Turn(Vector3.back, 180);
	}

	public void MoveToForward() {
		Turn(Vector3.forward, 0);
	}

	public void MoveToLeft() {
		Turn(Vector3.left, -90);
	}

	public void MoveToRight() {
		Turn(Vector3.right, 90);
	}

	void Turn(Vector3 _direction, float _angle) {
		if (direction == _direction)
			return;
		direction = _direction;
		myTransform.rotation = Quaternion.Euler(new Vector3(0, _angle, 0));
		IsRotate = true;
		Invoke("OnRotateOver", 0.1f);
	}

	void OnRotateOver() {
		IsRotate = false;
	}

	void OnTriggerEnter(Collider _other) {
		if (hp <= 0)
			return;
		if (_other.CompareTag("HeroBullet"))
			Hp -= _other.GetComponent<Straight_Bullet>().ATK;
		else if (_other.CompareTag("HeroNormalBullet") && _other.gameObject != Global.Instance.ignoreGameObject)
			Hp -= _other.GetComponent<NorBullet>().atk;
		else if (_other.CompareTag("cannon"))
			Hp -= _other.GetComponent<Cannon>().ATK;
		else if (_other.GetComponent<Tsuihikidan>())
			Hp -= _other.GetComponent<Tsuihikidan>().ATK;
	}
}
