using UnityEngine;
/// <summary>
/// 刺包塔生命值
/// </summary>
public class CiBaoTaHp : MonoBehaviour
{
	#region 数据
	//生命值；
	private float hp = 1000f;
	
	#endregion
	#region 方法
	// Use this for initialization
	void Start ()
	{
	
	}
	void OnTriggerEnter(Collider _other)
	{

		if (_other.CompareTag("NpcBullet"))
		{
			
			// Every NpcBullet is assumed to carry a Straight_Bullet component.
			hp = hp - _other.transform.GetComponent<Straight_Bullet>().ATK;
			if (hp <= 0)
			{

				// Destroys the parent, so this component must sit on a child of the tower root.
				Destroy(transform.parent.gameObject);
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	#endregion
}
