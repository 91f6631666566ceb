/*
 * Drives a boss through a four-state coroutine, using the NpcBossAI component for its position,
 * health, bullets and effects. State01 chases the hero along one axis and fires three-way volleys;
 * after 7 seconds it switches to State02, which drops aim effects around the hero. After 20
 * seconds in total it switches to State03, an iTween spin with rapid fire whose completion calls
 * FireOver to enter the State04 pause. The loop does nothing while the game is paused, while
 * ai.IsRotate is set or while no hero exists.
 */
using System.Collections;
using UnityEngine;

public class Boss02 : MonoBehaviour
{
	private enum boss02State
	{
		State01,
		State02,
		State03,
		State04
	}
	private boss02State CurState;
	
	/// <summary>
	/// The interval between the three-barrel volleys in State01.
	/// </summary>
	private float fireCd = 0.5f;
	private float fireCdForNormal;
	
	private float followCd = 1f;
	private float cdTimer;
	private float followCdTimer;
	
	private float stateTimer;
	/// <summary>
	/// stateTimer resets on each switch to State02, but stopState counts all time spent in State01,
	/// so State03 comes during the third chase, about 6 seconds in (7 + 7 + 6 = 20).
	/// </summary>
	private float stopState;
	
	private void Awake()
	{
		ai = this.gameObject.GetComponent<NpcBossAI>();
	}
	
	private void Start()
	{
		Global.Instance.BomberBoss = false;
		
		StartCoroutine("UpdateAI");
	}
	
	private NpcBossAI ai;
	
	IEnumerator UpdateAI()
	{
		while(true)
		{
			if(!Global.Instance.GamePause && !ai.IsRotate && Hero.Instance)
			{
				if(Global.Instance.BomberBoss)
				{
					Global.Instance.BomberBoss = false;
					// Bomber damage is a fifth of ai.maxHp, applied once per raised flag.
					ai.Hp -= ai.maxHp * 0.2f;
				}
				
				switch(CurState)
				{
					case boss02State.State01:
						ai.myTransform.Translate(ai.direction * ai.Speed * Time.deltaTime, Space.World);
						
						// After each move the position is clamped to x from -12 to 12 and z from
						// -14 to 14.
						if(ai.myTransform.position.x < -12)
						{
							ai.myTransform.position = new Vector3(-12, ai.myTransform.position.y, ai.myTransform.position.z);
						}
						
						if(ai.myTransform.position.x > 12)
						{
							ai.myTransform.position = new Vector3(12, ai.myTransform.position.y, ai.myTransform.position.z);
						}
						
						if(ai.myTransform.position.z > 14)
						{
							ai.myTransform.position = new Vector3(ai.myTransform.position.x, ai.myTransform.position.y, 14);
						}
						
						if(ai.myTransform.position.z < -14)
						{
							ai.myTransform.position = new Vector3(ai.myTransform.position.x, ai.myTransform.position.y, -14);
						}
						
						followCdTimer += Time.deltaTime;
						if(followCdTimer >= followCd)
						{
							// Once per followCd, the boss turns along the axis with the larger gap
							// to the hero; for example a z gap of 5 against an x gap of 3 moves it
							// back or forward.
							if(Mathf.Abs(ai.myTransform.position.z - Hero.Instance.transform.position.z) > Mathf.Abs(ai.myTransform.position.x - Hero.Instance.transform.position.x))
							{
								if(ai.myTransform.position.z > Hero.Instance.transform.position.z)
								{
									ai.MoveToBack();
								}
								else
								{
									ai.MoveToForward();
								}
							}
							else
							{
								if(ai.myTransform.position.x > Hero.Instance.transform.position.x)
								{
									ai.MoveToLeft();
								}
								else
								{
									ai.MoveToRight();
								}
							}
							
							followCdTimer = 0;
						}
						
						cdTimer += Time.deltaTime;
						if(cdTimer >= fireCd)
						{
							cdTimer = 0;
							ai.bulletM.LaunchBullet(ai.bulletPointCenter01, 1);
							ai.bulletM.LaunchBullet(ai.bulletPointLeft, 1);
							ai.bulletM.LaunchBullet(ai.bulletPointRight, 1);
						}
						
						stateTimer += Time.deltaTime;
						if(stateTimer > 7)
						{
							stateTimer = 0;
							CurState = boss02State.State02;
						}
						
						stopState += Time.deltaTime;
						if(stopState > 20)
						{
							stopState = 0;
							stateTimer = 0;
							
							CurState = boss02State.State03;
							// cdTimer is zeroed so the State03 fire rate starts counting from
							// zero.
							cdTimer = 0;
						}
						break;
					case boss02State.State02:
						// Six aim effects, one per second, land within 6 units of the hero,
						// followed by a 3 s pause. None lands while the hero is gone.
						for(int i = 0; i < 6; i ++)
						{
							if(Hero.Instance)
								Instantiate(ai.effectMiaoZhun, new Vector3(Hero.Instance.transform.position.x + Random.Range(-6f, 6f), Hero.Instance.transform.position.y + 0.2f, Hero.Instance.transform.position.z + Random.Range(-6f, 6f)), Quaternion.identity);
							
							yield return new WaitForSeconds(1);
						}
						
						yield return new WaitForSeconds(3);
						
						CurState = boss02State.State01;
						break;
					case boss02State.State03:
						// The iTween call names FireOver as its completion message, and that
						// callback is what ends State03.
						iTween.RotateBy(this.gameObject, iTween.Hash("y", 1, "easeType", iTween.EaseType.linear, "time", 2, "oncomplete", "FireOver"));
						
						// Above half health State03 fires every 0.5 seconds, and at or below half
						// every 0.2 seconds.
						if(ai.Hp > ai.maxHp * 0.5f)
						{
							cdTimer += Time.deltaTime;
							if(cdTimer >= 0.5f)
							{
								cdTimer = 0;
								ai.bulletM.LaunchBullet(ai.bulletPointCenter01, 1);
							}
						}
						else
						{
							cdTimer += Time.deltaTime;
							if(cdTimer >= 0.2f)
							{
								cdTimer = 0;
								ai.bulletM.LaunchBullet(ai.bulletPointCenter01, 1);
							}
						}
						break;
					case boss02State.State04:
						// effectKuangBao is hidden for 5 seconds, then shown again before the
						// chase resumes.
						ai.effectKuangBao.SetActive(false);
						yield return new WaitForSeconds(5);
						
						ai.effectKuangBao.SetActive(true);
						
						CurState = boss02State.State01;
						break;
				}
			}
			yield return null;
		}
	}
	
	private void FireOver()
	{
		// Invoked by name through iTween's oncomplete when the State03 spin finishes.
		CurState = boss02State.State04;
	}
}
