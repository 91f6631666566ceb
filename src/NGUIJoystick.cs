using UnityEngine;

/// <summary>
/// The on-screen joystick: position is the drag's offset from where the press began, divided by
/// radius (a longer drag counts as length 1), and zero when released.
/// </summary>
public class NGUIJoystick : MonoBehaviour
{
	private static NGUIJoystick instance;
	public static NGUIJoystick Instance {
		get { return instance; }
	}

	public Vector2 position;
	/// <summary>
	/// Drag length in screen pixels that counts as a full push.
	/// </summary>
	private float radius = 60;
	private Vector2 offset;

	void Awake() {
		instance = this;
	}

	// NGUI messages: a press or a release starts from the centre again.
	void OnPress(bool pressed) {
		offset = Vector2.zero;
		position = Vector2.zero;
	}

	void OnDrag(Vector2 delta) {
		offset.x += delta.x;
		offset.y += delta.y;
		float length = Mathf.Pow(offset.x * offset.x + offset.y * offset.y, 0.5f);
		float scale = length > radius ? 1 / length : 1 / radius;
		position = new Vector2(offset.x * scale, offset.y * scale);
	}

	void OnDisable() {
		OnPress(false);
	}
}
