/*
 * Spawns the scene camera in Awake, then spawns the hero tank in Start at initPoint, after
 * swapping the selected tank if WishGod names one. It also respawns the hero when reviveHero is
 * set and the old hero is gone. SetTankSkin adds the model for the chosen tank as a child of the
 * spawned hero, and the camera is then pointed at the hero.
 */
using UnityEngine;

public class HeroManager : MonoBehaviour
{
	public GameObject hero;
	public Transform initPoint;
	
	private GameObject heroObj;
	
	private void Awake()
	{
		Instantiate(PrefabManager.Instance.cameCamera, Vector3.zero, Quaternion.identity);
	}
	
	private void Start()
	{
		// WishGod is compared with wish enum names as strings. On a match the current tank is
		// saved in TempCheckedTank and replaced by the wished tank; with no match the selection is
		// left unchanged.
		if(Global.Instance.WishGod == EnumData.Wish.TankHuanYing.ToString())
		{
			Global.Instance.TempCheckedTank = Global.Instance.CurCheckedTank;
			Global.Instance.CurCheckedTank = EnumData.HeroTank.HuanYing;
		}
		else if(Global.Instance.WishGod == EnumData.Wish.TankHeJin.ToString())
		{
			Global.Instance.TempCheckedTank = Global.Instance.CurCheckedTank;
			Global.Instance.CurCheckedTank = EnumData.HeroTank.HeJin;
		}
		else if(Global.Instance.WishGod == EnumData.Wish.TankFeiJi.ToString())
		{
			Global.Instance.TempCheckedTank = Global.Instance.CurCheckedTank;
			Global.Instance.CurCheckedTank = EnumData.HeroTank.FeiJi;
		}
		else if(Global.Instance.WishGod == EnumData.Wish.TankXiongMao.ToString())
		{
			Global.Instance.TempCheckedTank = Global.Instance.CurCheckedTank;
			// The XiongMao wish maps to GangTieXia, and SetTankSkin draws that tank with the
			// xiongMao prefab.
			Global.Instance.CurCheckedTank = EnumData.HeroTank.GangTieXia;
		}
		heroObj = (GameObject)Instantiate(hero, initPoint.position, initPoint.rotation);
		SetTankSkin(Global.Instance.CurCheckedTank, heroObj.transform);
		// The first spawn uses ShowMove, while a revive uses Move.
		CameraManager.Instance.ShowMove(heroObj.transform);
	}
	
	private void Update()
	{
		// heroObj reads as null once the hero has been destroyed, so a revive waits for that.
		// Clearing the flag limits each request to one respawn, and SuperTank is set for the new
		// hero.
		if(Global.Instance.reviveHero && heroObj == null)
		{
			Global.Instance.reviveHero = false;
			Global.Instance.SuperTank = true;
			heroObj = (GameObject)Instantiate(hero, initPoint.position, initPoint.rotation);
			SetTankSkin(Global.Instance.CurCheckedTank, heroObj.transform);
			CameraManager.Instance.Move(heroObj.transform);
		}
	}
	
	/// <summary>
	/// Instantiates the skin prefab at the parent's position and rotation and makes it a child so
	/// it moves with the hero; a tank with no matching case gets no skin.
	/// </summary>
	public void SetTankSkin(EnumData.HeroTank _skin, Transform _parent)
	{
		switch(_skin)
		{
			case EnumData.HeroTank.HuiXiong:
				GameObject goHuiXiong = (GameObject)Instantiate(PrefabManager.Instance.huixiong, _parent.transform.position, _parent.transform.rotation);
				goHuiXiong.transform.parent = _parent;
				break;	
			case EnumData.HeroTank.HuanYing:
				GameObject goHuanYing = (GameObject)Instantiate(PrefabManager.Instance.huanying, _parent.transform.position, _parent.transform.rotation);
				goHuanYing.transform.parent = _parent;
				break;
			case EnumData.HeroTank.TianQi:
				GameObject goTianQi = (GameObject)Instantiate(PrefabManager.Instance.tianqi, _parent.transform.position, _parent.transform.rotation);
				goTianQi.transform.parent = _parent;
				break;
			case EnumData.HeroTank.HeJin:
				GameObject goGeJin = (GameObject)Instantiate(PrefabManager.Instance.heji, _parent.transform.position, _parent.transform.rotation);
				goGeJin.transform.parent = _parent;
				break;
			case EnumData.HeroTank.FeiJi:
				GameObject goFeiJi = (GameObject)Instantiate(PrefabManager.Instance.feiji, _parent.transform.position, _parent.transform.rotation);
				goFeiJi.transform.parent = _parent;
				break;
			case EnumData.HeroTank.GangTieXia:
				GameObject go = (GameObject)Instantiate(PrefabManager.Instance.xiongMao, _parent.transform.position, _parent.transform.rotation);
				go.transform.parent = _parent;
				break;
		}
	}
}
