using UnityEngine;

/// <summary>
/// An enemy tank, pooled by NpcManager (skin child first, then SetAIData, then kept inactive until
/// a wave sends it in). Its kind gives HP, attack, speed, shells, gold and score from TankData; its
/// AI gives where it heads:
/// NpcAI01 roams, NpcAI02 hunts the hero, NpcAI03 goes for the player's base, NpcAI04 roams and
/// fires twice as often, NpcAI05/06 (ZiBao, no shells) ram the hero / the base and blow up,
/// NpcXiaoBoss hunts the hero and fires twice as often.
/// It drives along one axis, turns when a ray finds an obstacle, re-aims every turnCd seconds,
/// and stands still while the game is stopped, paused or in TimeStop. Hero shells, fragments, the
/// cannon and tower missiles only deal their damage here; at 0 Hp the wreck burns for a second
/// (burnEffect), the battle gets its gold and score, and NpcManager counts one enemy fewer.
/// </summary>
[RequireComponent(typeof(StraightBulletManager))]
public class NpcAI : MonoBehaviour
{
	public GameObject bullet;
	public Transform bulletPoint;
	public GameObject effectDie;
	public GameObject burnEffect;
	public float MaxHp;
	public bool IsBoss;

	private static string[] obstacles = { "BO_box", "MapBorder", "Steel", "Water", "Npc", "Rampart", "Hero",
		"cibaota", "guanglingta", "diaobao", "Home", "EnemyHome", "Boss" };
	private static Vector3[] roam = { Vector3.forward, Vector3.back, Vector3.back, Vector3.left, Vector3.right };

	private float turnCd = 2f;
	private EnumData.NpcAI ai;
	private EnumData.NpcTank kind;
	private float hp, atk, speed, fireCd, fireTimer, turnTimer;
	private int gold, score, bulletCap;
	private Vector3 direction = Vector3.back;
	private Transform myTransform;
	private StraightBulletManager bulletM;
	private RaycastHit hit;

	public float Hp {
		get { return hp; }
		set {
			if (hp <= 0)
				return;
			hp = value;
			if (hp <= 0)
				Die();
		}
	}

	public void SetAIData(EnumData.NpcAI _ai, EnumData.NpcTank _kind) {
		ai = _ai;
		kind = _kind;
		IsBoss = _ai == EnumData.NpcAI.NpcXiaoBoss;
		MaxHp = TankData.Instance.HPForNpc(_kind);
		hp = MaxHp;
		atk = TankData.Instance.ATKForNpc(_kind);
		speed = TankData.Instance.SpeedForNpc(_kind);
		gold = TankData.Instance.GoldLevelForNpc(_kind);
		score = TankData.Instance.ScoreLevelForNpc(_kind);
		fireCd = _ai == EnumData.NpcAI.NpcAI04 || IsBoss ? 1f : 2f;
		bulletCap = TankData.Instance.BulletCapForNpc(_kind);
		bulletM = GetComponent<StraightBulletManager>();
		// Kept under the battlefield's NpcManager so that removing the battlefield removes the
		// tanks (and, through StraightBulletManager.OnDestroy, their shells).
		if (NpcManager.Instance)
			transform.parent = NpcManager.Instance.transform;
		if (bulletCap > 0)
			bulletM.InitBullet(bullet, bulletPoint, bulletCap, TankData.Instance.MissleVelocityForNpc(_kind), atk,
				EnumData.bulletDisplay.bengdou, "NpcBullet", 0);
	}

	void OnEnable() {
		myTransform = transform;
		// A tank sent in re-aims at once.
		turnTimer = turnCd;
	}

	void Update() {
		if (hp <= 0 || !Global.Instance.GameingA || Global.Instance.GamePause || Global.Instance.TimeStop)
			return;
		turnTimer += Time.deltaTime;
		if (turnTimer >= turnCd) {
			turnTimer = 0;
			Turn(Aim());
		}
		if (Blocked()) {
			Vector3 old = direction;
			while (direction == old)
				Turn(roam[Random.Range(0, roam.Length)]);
		} else {
			myTransform.Translate(direction * speed * Time.deltaTime, Space.World);
		}
		fireTimer += Time.deltaTime;
		if (bulletCap > 0 && fireTimer >= fireCd) {
			fireTimer = 0;
			bulletM.LaunchBullet(bulletPoint, 0);
		}
	}

	/// <summary>
	/// Toward the target along the axis with the larger gap (the base, or the hero where there is
	/// no base); roamers pick at random, twice as likely back toward the player's side.
	/// </summary>
	Vector3 Aim() {
		Transform target = null;
		if ((ai == EnumData.NpcAI.NpcAI03 || ai == EnumData.NpcAI.NpcAI06) && Home.Instance)
			target = Home.Instance.transform;
		else if (ai != EnumData.NpcAI.NpcAI01 && ai != EnumData.NpcAI.NpcAI04 && Hero.Instance)
			target = Hero.Instance.transform;
		if (target == null)
			return roam[Random.Range(0, roam.Length)];
		Vector3 d = target.position - myTransform.position;
		if (Mathf.Abs(d.z) > Mathf.Abs(d.x))
			return d.z > 0 ? Vector3.forward : Vector3.back;
		return d.x > 0 ? Vector3.right : Vector3.left;
	}

	void Turn(Vector3 _direction) {
		direction = _direction;
		myTransform.rotation = Quaternion.Euler(new Vector3(0, direction.x != 0 ? direction.x * 90 : (direction.z > 0 ? 0 : 180), 0));
	}

	/// <summary>
	/// Two rays 0.8 ahead from near either edge of the centre line (a ray starting inside this
	/// tank's own box does not see it), plus the play area x in [-12, 12], z in [-14, 14]. A ZiBao
	/// drives on into the hero or the base.
	/// </summary>
	bool Blocked() {
		Vector3 p = myTransform.position + direction * 0.8f;
		if (p.x < -12 || p.x > 12 || p.z < -14 || p.z > 14)
			return true;
		Vector3 side = new Vector3(direction.z, 0, direction.x) * 0.45f;
		for (int i = 0; i < 2; i++) {
			Vector3 origin = i == 0 ? myTransform.position + side : myTransform.position - side;
			if (Physics.Raycast(origin, direction, out hit, 0.8f)) {
				for (int j = 0; j < obstacles.Length; j++) {
					if (kind == EnumData.NpcTank.ZiBao && (obstacles[j] == "Hero" || obstacles[j] == "Home"))
						continue;
					if (hit.collider.CompareTag(obstacles[j]))
						return true;
				}
			}
		}
		return false;
	}

	void OnTriggerEnter(Collider _other) {
		if (hp <= 0)
			return;
		if (_other.CompareTag("HeroBullet")) {
			Hp -= _other.GetComponent<Straight_Bullet>().ATK;
		} else if (_other.CompareTag("HeroNormalBullet")) {
			// Fragments fly out of the enemy their shell burst on (Global.ignoreGameObject).
			if (_other.gameObject != Global.Instance.ignoreGameObject)
				Hp -= _other.GetComponent<NorBullet>().atk;
		} else if (_other.CompareTag("cannon")) {
			Hp -= _other.GetComponent<Cannon>().ATK;
		} else if (_other.GetComponent<Tsuihikidan>()) {
			Hp -= _other.GetComponent<Tsuihikidan>().ATK;
		} else if (kind == EnumData.NpcTank.ZiBao && _other.CompareTag("Hero")) {
			if (Hero.Instance.Hp > 0) {
				Hero.Instance.Hp -= atk;
				CameraManager.Instance.ShakeScreen();
			}
			Hp = 0;
		} else if (kind == EnumData.NpcTank.ZiBao && _other.CompareTag("Home")) {
			Home.Instance.Hp--;
			Hp = 0;
		}
	}

	void Die() {
		burnEffect.SetActive(true);
		Global.Instance.CurGolds += gold;
		Global.Instance.CurScores += score;
		NpcManager.NpcCurrentCount--;
		Invoke("Explode", 1f);
	}

	void Explode() {
		Instantiate(effectDie, myTransform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
