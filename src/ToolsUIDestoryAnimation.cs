using UnityEngine;

/// <summary>
/// Slides a part of a panel out when the panel closes, then hides it and puts it back in place, so
/// that the panel's OnEnable can show it again where it was.
/// </summary>
public class ToolsUIDestoryAnimation : MonoBehaviour
{
	// Where the part leaves to; zero means away from the panel's centre along its larger axis.
	public Vector3 direction = Vector3.zero;
	public float distance = 1000f;
	public float time = 0.25f;

	private Vector3 start;
	private Vector3 dir;
	private float elapsed;
	private bool moving;

	public void Begin() {
		if (!moving) {
			start = transform.localPosition;
		}
		dir = direction;
		if (dir == Vector3.zero) {
			dir = Mathf.Abs(start.x) >= Mathf.Abs(start.y) ? new Vector3(Mathf.Sign(start.x), 0, 0) : new Vector3(0, Mathf.Sign(start.y), 0);
		}
		elapsed = 0;
		moving = true;
	}

	void Update() {
		if (!moving) {
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < time) {
			transform.localPosition = start + dir * (distance * elapsed / time);
			return;
		}
		Restore();
		gameObject.SetActive(false);
	}

	// Closing the panel before the slide ends also puts the part back.
	void OnDisable() {
		Restore();
	}

	void Restore() {
		if (moving) {
			moving = false;
			transform.localPosition = start;
		}
	}
}
