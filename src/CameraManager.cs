using UnityEngine;

/// <summary>
/// The battle camera (on "Main Camera", whose children CameraBorder/Up and Down Hero.CameraFollow
/// reads): shows the hero's arrival, jumps to a revived hero, and shakes on hits. Following while
/// the hero drives is done by Hero.CameraFollow, which moves this transform.
/// </summary>
public class CameraManager : MonoBehaviour
{
	private static CameraManager instance;
	public static CameraManager Instance {
		get { return instance; }
	}

	private float shakeRange = 0.2f, shakeTime = 0.3f;
	private Transform cameraBorderUp, cameraBorderDown;
	private Vector3 shakeOffset = Vector3.zero;
	private float shakeTimer;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// The arrival: from the enemy side (the forward limit z = 3) the camera glides down to the
	/// target in 1.5 s.
	/// </summary>
	public void ShowMove(Transform target) {
		transform.position = new Vector3(transform.position.x, transform.position.y, 3);
		iTween.MoveTo(gameObject, iTween.Hash("position", TargetPoint(target), "time", 1.5f, "easeType", iTween.EaseType.linear));
	}

	public void Move(Transform target) {
		transform.position = TargetPoint(target);
	}

	public void ShakeScreen() {
		shakeTimer = shakeTime;
	}

	/// <summary>
	/// The shake is an offset taken off and put back each frame, so moves made by others in
	/// between (Hero.CameraFollow) are kept.
	/// </summary>
	void Update() {
		transform.position = transform.position - shakeOffset;
		shakeOffset = Vector3.zero;
		if (shakeTimer > 0) {
			shakeTimer -= Time.deltaTime;
			shakeOffset = new Vector3(Random.Range(-shakeRange, shakeRange), 0, Random.Range(-shakeRange, shakeRange));
		}
		transform.position = transform.position + shakeOffset;
	}

	/// <summary>
	/// Where Hero.CameraFollow would have brought the camera for the target: x toward the target
	/// within ±0.1 (angle01) or ±3 (angle02); z moved only as far as puts the target between the
	/// border marks, within -15..3.
	/// </summary>
	Vector3 TargetPoint(Transform target) {
		if (cameraBorderUp == null) {
			cameraBorderUp = GameObject.Find("Main Camera/CameraBorder/Up").transform;
			cameraBorderDown = GameObject.Find("Main Camera/CameraBorder/Down").transform;
		}
		Vector3 p = transform.position;
		float limit = Global.Instance.cameraAngle == EnumData.CameraAngle.angle02 ? 3 : 0.1f;
		float x = target.position.x;
		if (x > limit)
			x = limit;
		if (x < -limit)
			x = -limit;
		float z = p.z;
		if (target.position.z > cameraBorderUp.position.z)
			z = p.z + target.position.z - cameraBorderUp.position.z;
		if (target.position.z < cameraBorderDown.position.z)
			z = p.z + target.position.z - cameraBorderDown.position.z;
		if (z > 3)
			z = 3;
		if (z < -15)
			z = -15;
		return new Vector3(x, p.y, z);
	}
}
