using UnityEngine;

/// <summary>
/// The slow-motion marker (Global.Feature): from SetTime the game runs at Global.TimeScale, and
/// after that many real seconds normal speed comes back and the marker removes itself.
/// </summary>
public class FeatureTimer : MonoBehaviour
{
	private float time = -1;
	private float timer;

	public void SetTime(float t) {
		time = t;
		timer = 0;
		// Only normal speed is slowed; a paused or already slowed game is left as it is.
		if (Time.timeScale == 1)
			Time.timeScale = Global.Instance.TimeScale;
	}

	void Update() {
		if (time < 0)
			return;
		// deltaTime is already slowed, so it is scaled back to real seconds.
		if (Time.timeScale > 0)
			timer += Time.deltaTime / Time.timeScale;
		if (timer >= time) {
			time = -1;
			// Like Straight_Bullet.OnDisable: only the slow motion set here is undone.
			if (Time.timeScale == Global.Instance.TimeScale)
				Time.timeScale = 1;
			if (Global.Instance.Feature == gameObject)
				Global.Instance.Feature = null;
			Destroy(gameObject);
		}
	}
}
