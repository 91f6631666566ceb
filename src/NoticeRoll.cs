using UnityEngine;

/// <summary>
/// The scrolling notice on the cover: NetworkConnections fills GGLabel with the server's notice,
/// and the label runs from right to left, starting again on the right.
/// </summary>
public class NoticeRoll : MonoBehaviour
{
	public static NoticeRoll instance;

	public UILabel GGLabel;
	public float speed = 100f;
	public float width = 800f;

	void Awake() {
		instance = this;
	}

	void Update() {
		Vector3 p = GGLabel.transform.localPosition;
		p.x -= speed * Time.deltaTime;
		if (p.x < -width) {
			p.x = width;
		}
		GGLabel.transform.localPosition = p;
	}
}
