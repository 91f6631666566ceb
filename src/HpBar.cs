using UnityEngine;

/// <summary>
/// A health bar over its Target: hpSprite (a filled UISprite in the bar) shows HpValue / MaxHp,
/// and the bar stays TankHeight above the Target.
/// </summary>
public class HpBar : MonoBehaviour
{
	public float HpValue;
	public float MaxHp;
	public float TankHeight;
	public Transform Target;
	public UISprite hpSprite;

	void LateUpdate() {
		if (Target != null)
			transform.position = new Vector3(Target.position.x, Target.position.y + TankHeight, Target.position.z);
		if (MaxHp > 0)
			hpSprite.fillAmount = HpValue > 0 ? HpValue / MaxHp : 0;
	}
}
