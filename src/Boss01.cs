/*
 * Runs a boss as a four-state loop inside the UpdateAI coroutine: a side-to-side patrol with timed
 * shots, repeated dashes toward the hero's x, a move to the centre followed by three aimed bursts,
 * and a pause with hongZhao hidden. All damage, whether from trigger hits or from Global's
 * BomberBoss flag, goes through the HP setter. That setter refreshes the shared boss bar in
 * UIGame, switches shots to the baoLie mode below half health, and handles death and coin drops.
 * Awake loads stats from TankData and caches bulletM and myTransform, which UpdateAI needs once
 * OnEnable starts it.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(BulletManager))]
public class Boss01 : MonoBehaviour
{
	public GameObject hpBar;
	public GameObject hongZhao;
	
	public GameObject goldCoin;
	public GameObject silverCoin;
	public GameObject copperCoin;
	
	public GameObject bullet;
	public GameObject effectdie;
	public Transform bulletPoint;
	
	public Transform leftBorder;
	public Transform rightBorder;
	
	/// <summary>
	/// Both hp and maxHp start at Boss01HP; maxHp stays fixed as the base for the bar fill, the
	/// half-health switch and the 20% bomber damage.
	/// </summary>
	private float hp;
	private float maxHp;
	private Vector3 direction;
	
	private int scoreLevel;
	private int goldLevel;
	
	private enum boss01State
	{
		State01,
		State02,
		State03,
		State04
	}
	/// <summary>
	/// Starts at State01, the enum's first member.
	/// </summary>
	private boss01State CurState;
	
	public int ScoreLevel
	{
		get
		{
			return scoreLevel;
		}
		set
		{
			scoreLevel = value;
		}
	}
	
	public int GoldLevel
	{
		get
		{
			return goldLevel;
		}
		set
		{
			goldLevel = value;
		}
	}
	
	private void OnEnable()
	{
		// Clearing the flag here means a bomber signal raised before this boss was enabled does
		// not cost it 20% on its first frame.
		Global.Instance.BomberBoss = false;
		StartCoroutine("UpdateAI");
	}
	
	private void Awake()
	{
		hp = TankData.Instance.Boss01HP;
		maxHp = TankData.Instance.Boss01HP;
		
		ScoreLevel = TankData.Instance.Boss01Score;
		GoldLevel = TankData.Instance.Boss01Gold;
		
		direction = Vector3.left;
		bulletM = transform.GetComponent<BulletManager>();
		myTransform = transform;
		
		// Sets up the bullet pool once, with capacity, speed and attack from TankData; every later
		// LaunchBullet call draws on it.
		bulletM.InitBaoLieBullet(
			bullet, 
			bulletPoint, 
			TankData.Instance.Boss01BulletCap,
			TankData.Instance.Boss01BulletSpeed,
			TankData.Instance.Boss01ATK);
	}
	
	private void OnTriggerEnter(Collider _other)
	{
		// Once dead, further hits are ignored, so the death block in the HP setter does not run
		// again for later collisions.
		if(HP <= 0)
		{
			return;
		}
		
		// The three tag checks are separate ifs, so each reads the attack value from the component
		// that matches its tag.
		if(_other.CompareTag("HeroBullet"))
		{
			HP -= _other.transform.GetComponent<Straight_Bullet>().ATK;
		}
		if(_other.CompareTag("HeroNormalBullet"))
		{
			HP -= _other.transform.GetComponent<NorBullet>().atk;
		}
		if(_other.CompareTag("cannon"))
		{
			HP -= _other.gameObject.GetComponent<Cannon>().ATK;
		}
	}
	
	
	private float HP
	{
		get
		{
			return hp;
		}
		set
		{
			// Every write shows the boss bar and sets its fill; for example maxHp 1000 and hp 400
			// give a fill of 0.4, and because 400 is below 500 baoLie turns on.
			hp = value;
			UIGame.Instance.bossHp.gameObject.SetActive(true);
			UIGame.Instance.bossHp.fillAmount = hp / maxHp;
			
			if(hp < maxHp * 0.5f)
			{
				if(!baoLie)
				{
					// Nothing shown turns baoLie off again, so every later shot uses the split
					// mode.
					baoLie = true;
				}
			}
			
			if(hp <= 0)
			{
				// The activeness reward is paid only while the counter is still 0, so it is
				// granted once however many bosses die.
				if(Global.Instance.task04OverTimesForActiveness == 0)
				{
					Global.Instance.task04OverTimesForActiveness = 1;
					Global.Instance.CurActiveness += 10;
				}
				UIGame.Instance.bossHp.gameObject.SetActive(false);
				
				Global.Instance.AddBound(124);
				// Destroy takes effect at the end of the frame, so the effect and coin spawns
				// below can still read this object's position.
				Destroy(this.gameObject);
				NpcManager.NpcCurrentCount--;
				
				for(int i = 0; i < 5; i ++)
				{
					// Integer Random.Range(-2, 2) returns -2 to 1, so each of the five effects
					// lands up to 2 units off in x and z.
					Instantiate(effectdie, new Vector3(myTransform.position.x + Random.Range(-2, 2), myTransform.position.y, myTransform.position.z + Random.Range(-2, 2)), Quaternion.identity);
				}
				
				// GoldLevel is split into coins of 10, 5 and 1; for example 27 gives 2 gold, then
				// 7 / 5 = 1 silver and 7 % 5 = 2 copper.
				for(int i = 0; i < GoldLevel / 10; i ++)
				{
					Instantiate(goldCoin, new Vector3(this.transform.position.x, this.transform.position.y + 2, this.transform.position.z), Quaternion.identity);
				}
				for(int i = 0; i < GoldLevel % 10 / 5; i ++)
				{
					Instantiate(silverCoin, new Vector3(this.transform.position.x, this.transform.position.y + 2, this.transform.position.z), Quaternion.identity);
				}
				for(int i = 0; i < (GoldLevel % 10) % 5; i ++)
				{
					Instantiate(copperCoin, new Vector3(this.transform.position.x, this.transform.position.y + 2, this.transform.position.z), Quaternion.identity);
				}
			}
		}
	}
	
	private float fireTimer;
	/// <summary>
	/// In State01 this counts toward the switch to State02. In State02 a value of exactly 0 marks
	/// the start of a new dash, and a value above moveCdForFollowForState02 means the boss is
	/// moving.
	/// </summary>
	private float cdTimer;
	/// <summary>
	/// Counts toward State03; it is reset only when State03 starts, so it keeps its value across
	/// visits to State02.
	/// </summary>
	private float cdTimerForState01;
	
	private bool baoLie;
	
	//state02
	private float tempTargetXForState02;
	
	/// <summary>
	/// Goes up by one on each entry to State02, which raises the number of dashes needed to leave
	/// it: 4 on the first visit, 5 on the second.
	/// </summary>
	private int timeForState02;
	private int atkTimeForState02;
	
	private BulletManager bulletM;
	
	private Transform myTransform;
	/// <summary>
	/// Advances one frame per pass through yield return null. The WaitForSeconds yields in State03
	/// and State04 stall the whole loop, so the pause and bomber checks are not made during those
	/// waits.
	/// </summary>
	IEnumerator UpdateAI()
	{
		while(true)
		{
			if(!Global.Instance.GamePause)
			{
				if(myTransform.position.x > leftBorder.position.x)
				{
					direction = Vector3.right;
				}
				else if(myTransform.position.x < rightBorder.position.x)
				{
					direction = Vector3.left;
				}
				
				// A bomber hit costs a fifth of maxHp and clears the flag, so each signal is
				// applied once.
				if(Global.Instance.BomberBoss)
				{
					Global.Instance.BomberBoss = false;
					HP -= maxHp * 0.2f;
				}
				
				switch(CurState)
				{
					case boss01State.State01:
						// The patrol speed comes from TankData and depends on the current HP.
						myTransform.Translate(direction * TankData.Instance.speedForLeftAndRightForState01(HP) * Time.deltaTime);
						
						if(myTransform.position.x > leftBorder.position.x)
						{
							direction = Vector3.right;
						}
						else if(myTransform.position.x < rightBorder.position.x)
						{
							direction = Vector3.left;
						}
						
						fireTimer += Time.deltaTime;
						
						if(fireTimer >= TankData.Instance.Boss01FireCd)
						{
							bulletM.LaunchBullet(baoLie);
							fireTimer = 0;
						}
						
						cdTimerForState01 += Time.deltaTime;
						cdTimer += Time.deltaTime;
						// The State02 check comes first, so when both timers are due the dash
						// state wins. cdTimer is left above its limit here, which means State02's
						// first frame skips retargeting and dashes toward the hero x captured
						// below.
						if(cdTimer > TankData.Instance.TimeCDForCutState02)
						{
							if(Hero.Instance)
							{
								tempTargetXForState02 = Hero.Instance.transform.position.x;
							}
							
							CurState = boss01State.State02;
							// Direction is set by comparing x with the target; an equal x leaves
							// the previous direction in place.
							if(myTransform.position.x > tempTargetXForState02)
							{
								direction = Vector3.right;
							}
							else if(myTransform.position.x < tempTargetXForState02)
							{
								direction = Vector3.left;
							}
							
							timeForState02 ++;
							atkTimeForState02 = 0;
						}
						else if(cdTimerForState01 > TankData.Instance.TimeCDForCutState03)
						{
							CurState = boss01State.State03;
							cdTimerForState01 = 0;
							cdTimer = 0;
							
							if(myTransform.position.x > tempTargetXForState02)
							{
								direction = Vector3.right;
							}
							else if(myTransform.position.x < tempTargetXForState02)
							{
								direction = Vector3.left;
							}
						}
						break;
					case boss01State.State02:
						// A zero cdTimer marks a new dash: one attack is counted and the target is
						// the hero's x plus a whole-number offset from -2 to 2.
						if(cdTimer == 0)
						{
							atkTimeForState02 ++;
							if(Hero.Instance)
							{
								tempTargetXForState02 = Hero.Instance.transform.position.x + Random.Range(-2, 3);
							}
							
							if(myTransform.position.x > tempTargetXForState02)
							{
								direction = Vector3.right;
							}
							else if(myTransform.position.x < tempTargetXForState02)
							{
								direction = Vector3.left;
							}
						}
						
						// cdTimer grows only while it is at or below the wait limit; once above
						// it, the boss moves and the timer stays put until the dash ends.
						if(cdTimer > TankData.Instance.moveCdForFollowForState02)
						{
							this.transform.Translate(direction * TankData.Instance.speedForFollowForState02 * Time.deltaTime);
							
							if(direction == Vector3.left)
							{
								// A dash ends at the border test or on reaching the target x. The
								// direction then flips, cdTimer goes back to 0 so the next frame
								// picks a new target, and one shot is fired.
								if(myTransform.position.x > leftBorder.position.x || myTransform.position.x >= tempTargetXForState02)
								{
									direction = Vector3.right;
									cdTimer = 0;
									
									{
										bulletM.LaunchBullet(baoLie);
									}
								}
							}
							else if(direction == Vector3.right)
							{
								if(myTransform.position.x < rightBorder.position.x || myTransform.position.x <= tempTargetXForState02)
								{
									direction = Vector3.left;
									cdTimer = 0;
									
									{
										bulletM.LaunchBullet(baoLie);
									}
								}
							}
						}
						else
						{
							cdTimer += Time.deltaTime;
						}
						
						
						// For example, on the second visit the state ends after 3 + 2 = 5 attacks.
						// Zeroing cdTimer restarts State01's count toward the next dash round.
						if(atkTimeForState02 >= 3 + timeForState02)
						{
							CurState = boss01State.State01;
							cdTimer = 0;
						}
						break;
					case boss01State.State03:
						// The boss moves until it is within 0.5 of world x 0. The rest of the
						// branch then runs inside a single pass, firing three bursts of
						// fireValue(HP) shots while facing -135, -180 and -225 degrees.
						if(Mathf.Abs(myTransform.position.x) > 0.5f)
						{
							myTransform.Translate(direction * TankData.Instance.speedForState03 * Time.deltaTime);
						}
						else
						{
							{
								myTransform.rotation = Quaternion.Euler(new Vector3(0, -135, 0));
								for(int i = 0; i < TankData.Instance.fireValue(HP); i ++)
								{
									bulletM.LaunchBullet(baoLie);
									yield return new WaitForSeconds(0.2f);
								}
							}
							
							// The facing is returned to -180 between bursts and again before
							// State04, so the next patrol starts from that rotation.
							myTransform.rotation = Quaternion.Euler(new Vector3(0, -180, 0));
							yield return new WaitForSeconds(TankData.Instance.fireCd);
							
							{
								for(int i = 0; i < TankData.Instance.fireValue(HP); i ++)
								{
									bulletM.LaunchBullet(baoLie);
									yield return new WaitForSeconds(0.2f);
								}
							}
							myTransform.rotation = Quaternion.Euler(new Vector3(0, -225, 0));
							yield return new WaitForSeconds(TankData.Instance.fireCd);
							
							{
								for(int i = 0; i < TankData.Instance.fireValue(HP); i ++)
								{
									bulletM.LaunchBullet(baoLie);
									yield return new WaitForSeconds(0.3f);
								}
							}
							myTransform.rotation = Quaternion.Euler(new Vector3(0, -180, 0));
							yield return new WaitForSeconds(1);
							
							CurState = boss01State.State04;
						}
						break;
					case boss01State.State04:
						// hongZhao is hidden for XuRuoTime seconds and then shown again, after
						// which the loop returns to the patrol.
						hongZhao.SetActive(false);
						yield return new WaitForSeconds(TankData.Instance.XuRuoTime);
						
						hongZhao.SetActive(true);
						
						CurState = boss01State.State01;
						break;
				}
			}
			yield return null;
		}
	}
}
