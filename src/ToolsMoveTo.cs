using UnityEngine;

/// <summary>
/// Moves a tank model on the tank screen: it is put at x = from and slides along dir to x = to,
/// then hides itself if asked (the tank leaving the screen). A zero dir puts it at x = to at once.
/// </summary>
public class ToolsMoveTo : MonoBehaviour
{
	public float speed = 10f;

	private Vector3 dir;
	private float to;
	private bool hide;
	private bool moving;

	public void SetTargetPoint(Vector3 dir, float from, float to, bool hide) {
		this.dir = dir;
		this.to = to;
		this.hide = hide;
		moving = dir.x != 0;
		Vector3 p = transform.localPosition;
		p.x = moving ? from : to;
		transform.localPosition = p;
	}

	void Update() {
		if (!moving) {
			return;
		}
		Vector3 p = transform.localPosition + dir * speed * Time.deltaTime;
		if ((p.x - to) * dir.x >= 0) {
			p.x = to;
			moving = false;
			if (hide) {
				gameObject.SetActive(false);
			}
		}
		transform.localPosition = p;
	}
}
