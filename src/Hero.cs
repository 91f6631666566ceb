/*
 * Drives the player's tank. Each frame Update reads the on-screen joystick and picks one of four
 * axis-aligned directions. It turns the tank with an iTween rotation, moves it along that
 * direction, clamps it to the arena and pans the camera. FixedUpdate casts short rays ahead, and
 * their flags let Update move straight, slide sideways past a corner, or hold still. Trigger
 * contacts apply bullet damage and turn on pickups by setting flags on Global.Instance. Hp lives
 * in a static field; once it reaches zero or below, the game pauses and a coroutine plays
 * explosions and then destroys the tank.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(StraightBulletManager))]
public class Hero : MonoBehaviour {
	
	public static bool bombSkill;
	/// <summary>
	/// OpenFire picks one of the six ZD clips by the selected tank type; ShootCannon plays
	/// clipSuperDaoDan.
	/// </summary>
	public AudioClip clipZD01, clipZD02, clipZD03, clipZD04, clipZD05, clipZD06, clipSuperDaoDan;
	public GameObject effectDie, effectKuangBao;
	/// <summary>
	/// The first pair casts the front blocking check; the Collision pair decides whether sliding
	/// sideways past an obstacle is allowed.
	/// </summary>
	public Transform rayPointLeft, rayPointRight, rayPointLeftCollision, rayPointRightCollision;
	private Vector3 direction = Vector3.zero;
	private Transform myTransform;
	/// <summary>
	/// moveErrorLeft/Right are set when that side's front ray hits a blocking tag within 1.1 units.
	/// dynCollision marks that one of those hits was an "Npc". The two *Collision flags come from
	/// the second ray pair.
	/// </summary>
	private bool move, moveErrorLeft, moveErrorRight, moveErrorLeftCollision, moveErrorRightCollision, dynCollision;
	private StraightBulletManager bulletM;
	private Transform cameraBorderUp, cameraBorderDown;
	/// <summary>
	/// Static, so every Hero reads and writes the same hp; Start resets it before setting the new
	/// tank's value.
	/// </summary>
	private static float hp;
	/// <summary>
	/// Braking multiplier for Update: it starts at 1 and is reset to 1 whenever the tank moves or
	/// finishes stopping.
	/// </summary>
	private float mySpeed, addSpeed = 1;
	/// <summary>
	/// 保护罩特效
	/// </summary>
	public GameObject effectBaoHuZhao;
	/// <summary>
	/// 铁壳特效
	/// </summary>
	public GameObject effectTieQiao;
	/// <summary>
	/// 生命值回复特效
	/// </summary>
	public GameObject effectShengMingHuiFu;
	/// <summary>
	/// 水面再生物的水域状态
	/// </summary>
	public GameObject effectChilun;
	public GameObject bullet;
	/// <summary>
	/// 特殊的坦克特殊技能炮弹生产器
	/// </summary>
	public GameObject cannonPrefab, zhuiZongPrefab;
	/// <summary>
	/// bulletPoint is the single muzzle; the left/right pair is used for twin shots and for FeiJi.
	/// </summary>
	public Transform bulletPoint, bulletPointLeft, bulletPointRight;
    /// <summary>
    /// These hold a copy of the left/right muzzle pose at firing time, so the delayed DoubleFire
    /// volley starts where the muzzles were.
    /// </summary>
    public GameObject tempLeftPoint;
    public GameObject tempRightPoint;

	// Use this for initialization
	void Awake () {
		// Set in Awake so other scripts can reach Hero.Instance from their own Start.
		instance = this;
		// Both markers must exist at these paths under the main camera; CameraFollow compares the
		// tank's z against them.
		cameraBorderUp = GameObject.Find("Main Camera/CameraBorder/Up").transform;
		cameraBorderDown = GameObject.Find("Main Camera/CameraBorder/Down").transform;
		bulletM = gameObject.GetComponent<StraightBulletManager>();
		// The cannon is created once and reused; ShootCannon only re-enables it while it is
		// inactive, so at most one is out at a time.
		cannon = Instantiate(cannonPrefab, bulletPoint.position, bulletPoint.rotation) as GameObject;
		cannon.SetActive(false);
	}

	void Start () {
		myTransform = transform;
		// hp is shared and may hold the last hero's; the new tank's full hp is no drop from it.
		hp = 0;
		// Goes through the setter, which caps the value at TankHpForCheck and refreshes the HUD
		// when it exists.
		Hp = Global.Instance.TankHpForCheck;
		// Move is still false here, so Update brakes this speed toward 0 in the first frames
		// unless the joystick is held.
		Speed = Global.Instance.TankSpeedForCheck;

        // Bullet speed, attack, display and tag all come from the selected tank's values in
        // Global.
        bulletM.InitBullet(bullet, bulletPoint, 14, Global.Instance.BulletSpeedForCheck, Global.Instance.TankATKForCheck, 
        Global.Instance.BulletDisplayForCheck, Global.Instance.BulletTagForCheck, 0);
       }

    void FixedUpdate()
    {
        // Update reads the flags this sets, so movement uses the ray results from the latest
        // physics step.
        RayCollision();
    }

	void OnTriggerEnter (Collider _other){
		// After death, when NpcManager reports no NPCs, or when the home is destroyed, every
		// trigger is ignored, pickups included.
		if (Hp <= 0 || NpcManager.NpcTotalCount <= 0) return;
		if (Home.Instance && Home.Instance.Hp <= 0) return;
		// The BaoHuZhao flag only blocks damage; the pickup checks below still run.
		if(Global.Instance.BaoHuZhao == false ){
            if (_other.CompareTag("NpcBullet"))
            {
                // An NpcBullet without a Straight_Bullet component still shakes the screen but
                // does no damage.
                if (_other.GetComponent<Straight_Bullet>())
                {
                    Hp -= _other.GetComponent<Straight_Bullet>().ATK;
                }
                CameraManager.Instance.ShakeScreen();

            }else if (_other.CompareTag("BaoLieBullet"))
            {
                Hp -= _other.GetComponent<BaoLieBullet>().ATK;
                CameraManager.Instance.ShakeScreen();
            }
		}

		// Each pickup sets its Start* and *Prompt flags along with the main flag.
		if (_other.CompareTag("proptimestop")){
			Global.Instance.TimeStop = true;
			Global.Instance.StartTimeStop = true;
			Global.Instance.timeStopPrompt = true;
		}

		if (_other.CompareTag("propbaohu")){
			Global.Instance.BaoHuZhao = true;
			Global.Instance.StartBaoHuZhao = true;
			Global.Instance.baoHuZhaoPrompt = true;
			// The effect is only switched on when it is off, so taking another pickup does not
			// restart it.
			if (!effectBaoHuZhao.activeSelf)
				effectBaoHuZhao.SetActive(true);
		}

		if (_other.CompareTag("proptieqiao")){
			Global.Instance.TieQiao = true;
			Global.Instance.StartTieQiao = true;
			Global.Instance.tieQiaoPrompt = true;
			// These effects are spawned unparented at the tank's position, so they stay there
			// rather than following the tank.
			Instantiate(effectTieQiao, transform.position, Quaternion.identity);
		}
		
		if (_other.CompareTag("prophppackage")){
			Global.Instance.XueBao = true;
			Global.Instance.xueBaoPrompt = true;
			Instantiate(effectShengMingHuiFu, transform.position, Quaternion.identity);
		}

		if (_other.CompareTag("propxunzhang")){
			XiongBaoMoShi();
		}

        if (_other.CompareTag("chilun"))
        {
            Instantiate(effectChilun, transform.position, Quaternion.identity);
            Global.Instance.AddBound(122);
        }
	}

	/// <summary>
	/// Sets the three XunZhang flags and shows effectKuangBao. While Global.Instance.XunZhang is
	/// true, OpenFire fires as if _double were set.
	/// </summary>
	public void XiongBaoMoShi(){
		Global.Instance.XunZhang = true;
		Global.Instance.StartXunZhang = true;
		Global.Instance.xunZhangPrompt = true;
		if (!effectKuangBao.activeSelf) effectKuangBao.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
		// myTransform is assigned in Start; Update does nothing until it is set.
		if (myTransform == null){ 
			print("myTransform is null");
			return;
		}
		// This return also skips the joystick read below, so Move keeps its last value while the
		// game is off.
		if(Global.Instance.GameingA == false || Hp <= 0 ) return;

		// Braking when input stops: addSpeed is multiplied by 4 every frame, so the loss grows
		// quickly (1, 4, 16, 64 times deltaTime) and the tank stops within a few frames. addSpeed
		// goes back to 1 when Speed falls below zero or the tank moves again.
		if (!Move && Speed > 0){
			// Example at 0.02 s per frame and speed 5: the losses are 0.02, 0.08, 0.32, 1.28 and
			// 5.12. The running total passes 5 on the fifth frame, where Speed is clamped to 0.
			Speed -= addSpeed*1*Time.deltaTime;
			addSpeed = addSpeed*4;
			if (Speed < 0){
				Speed = 0;
				addSpeed = 1;
			}
		} else if (Move) addSpeed = 1;
		
		// While the turn tween runs, the tank does not translate, even though direction already
		// holds the new heading.
		if(!IsRotate){
			// Both front rays are clear, so the tank goes straight, then gets clamped to x in
			// [-12, 12] and z in [-14, 14].
			if (moveErrorLeft == false && moveErrorRight == false){
				transform.Translate(direction * Speed * Time.deltaTime ,Space.World);
				if (myTransform.position.x < -12){
					myTransform.position = new Vector3( -12, myTransform.position.y, myTransform.position.z);
				}
				if (myTransform.position.x > 12){
					myTransform.position = new Vector3( 12, myTransform.position.y, myTransform.position.z);
				}
				
				if (myTransform.position.z > 14){
					myTransform.position = new Vector3( myTransform.position.x, myTransform.position.y, 14);
				}
				if (myTransform.position.z < -14){
					myTransform.position = new Vector3( myTransform.position.x, myTransform.position.y, -14);
				}

				CameraFollow();
				
			}else if (moveErrorLeft == true &&  moveErrorRight == false && dynCollision == false && moveErrorLeftCollision == false){
				if(direction == Vector3.forward)		myTransform.Translate(Vector3.right * Speed * Time.deltaTime, Space.World);
				else if(direction == Vector3.back) myTransform.Translate(Vector3.left * Speed * Time.deltaTime, Space.World);
				else if(direction == Vector3.left) myTransform.Translate(Vector3.forward * Speed * Time.deltaTime, Space.World);
				else if(direction == Vector3.right) myTransform.Translate(Vector3.back * Speed * Time.deltaTime, Space.World);
				CameraFollow();
			}else if (moveErrorRight == true &&  moveErrorLeft == false  && dynCollision == false && moveErrorRightCollision == false){
				if(direction == Vector3.forward)		myTransform.Translate(Vector3.left * Speed * Time.deltaTime, Space.World);
				else if(direction == Vector3.back) myTransform.Translate(Vector3.right * Speed * Time.deltaTime, Space.World);
				else if(direction == Vector3.left) myTransform.Translate(Vector3.back * Speed * Time.deltaTime, Space.World);
				else if(direction == Vector3.right) myTransform.Translate(Vector3.forward * Speed * Time.deltaTime, Space.World);
				CameraFollow();
			}
		}
		
		// The larger joystick axis wins. For example, (0.3, -0.7) has |y| > |x| and y < 0, so it
		// calls MoveToBack. An exact tie such as (0.5, 0.5) stops the tank.
		if (NGUIJoystick.Instance != null && NGUIJoystick.Instance.position != Vector2.zero && Hp > 0){
			if (Mathf.Abs(NGUIJoystick.Instance.position.x) > Mathf.Abs(NGUIJoystick.Instance.position.y)){
				if (NGUIJoystick.Instance.position.x > 0)	MoveToRight();
				else MoveToLeft();
			}else if (Mathf.Abs(NGUIJoystick.Instance.position.x) < Mathf.Abs(NGUIJoystick.Instance.position.y)){
				if (NGUIJoystick.Instance.position.y > 0)	MoveToForward();
				else MoveToBack();
			}else{
				MoveStop();
			}
		}else {
			// With no joystick or a centred stick, MoveStop clears Move and Update's braking slows
			// the tank down.
			MoveStop();
		}
	}
	Vector2 lastTouchPoint = Vector2.zero;
	/// <summary>
	/// This is touch-drag steering: the first touch is compared with the point where the last swipe
	/// was registered.
	/// </summary>
	void TouchMove(){
		if (Input.touchCount > 0){
			switch (Input.GetTouch(0).phase){
			case TouchPhase.Began:
				lastTouchPoint = Input.GetTouch(0).position;
				break;
			case TouchPhase.Moved:
				// Drags on the right half of the screen are ignored for steering.
				if (Input.GetTouch(0).position.x > Screen.width*0.5f) break;
				// One axis must beat the other by more than 20 pixels. For example, going from
				// (100,200) to (130,205) gives 30-5=25, so the tank turns right and the reference
				// point moves to (130,205).
				if (Mathf.Abs(Input.GetTouch(0).position.x-lastTouchPoint.x) - Mathf.Abs(Input.GetTouch(0).position.y-lastTouchPoint.y) > 20){
					if (Input.GetTouch(0).position.x > lastTouchPoint.x)	MoveToRight();
					else MoveToLeft();
					lastTouchPoint = Input.GetTouch(0).position;
				}else if (Mathf.Abs(Input.GetTouch(0).position.x-lastTouchPoint.x) - Mathf.Abs(Input.GetTouch(0).position.y-lastTouchPoint.y) < -20){
					if (Input.GetTouch(0).position.y > lastTouchPoint.y)	MoveToForward();
					else MoveToBack();
					lastTouchPoint = Input.GetTouch(0).position;
				}
				break;
			case TouchPhase.Ended:
				MoveStop();
				break;
			}
		}
	}

	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Both front rays are cast 1.1 units along direction. The left side is checked first, so its
	/// dynCollision clearing reads the right side's value from the previous step.
	/// </summary>
	void RayCollision(){
		//射线检测碰撞
		if(Physics.Raycast(rayPointLeft.position, direction, out hit, 1.1f)){
				if(hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel")
				   || hit.collider.CompareTag("Water") || hit.collider.CompareTag("Npc") || hit.collider.CompareTag("Rampart")
				   || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta")
				   || hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome")
                   || hit.collider.CompareTag("Boss")){
				moveErrorLeft = true;
				if (hit.collider.CompareTag("Npc"))		dynCollision = true;
			}else{
				moveErrorLeft = false;
				// dynCollision is only cleared once neither front side is blocked.
				if (dynCollision == true && moveErrorRight == false ) dynCollision = false;
			}
		}else {
			moveErrorLeft = false;
			if (dynCollision == true && moveErrorRight == false ) dynCollision = false;
		}

		//射线检测碰撞
		if(Physics.Raycast(rayPointRight.position, direction, out hit, 1.1f)){
				if(hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel")
				   || hit.collider.CompareTag("Water") || hit.collider.CompareTag("Npc") || hit.collider.CompareTag("Rampart")
				   || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta")
				   || hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome")
                   || hit.collider.CompareTag("Boss")){
				moveErrorRight = true;
				if (hit.collider.CompareTag("Npc"))		dynCollision = true;
			}else{
				moveErrorRight = false;
				if (dynCollision == true && moveErrorLeft == false ) dynCollision = false;
			}
		}else {
			moveErrorRight = false;
			if (dynCollision == true && moveErrorLeft == false ) dynCollision = false;
		}

		// The side rays update only when the tank is not turning, no Npc is in contact, and at
		// least one front ray is clear; otherwise the *Collision flags keep their old values.
		if (IsRotate == false && dynCollision == false){
			if (moveErrorLeft == false || moveErrorRight == false){
				if(Physics.Raycast(rayPointLeftCollision.position, direction, out hit, 1.1f)){
					if(hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel")
					   || hit.collider.CompareTag("Water") || hit.collider.CompareTag("Npc") || hit.collider.CompareTag("Rampart")
					   || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta")
					   || hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome")
                        || hit.collider.CompareTag("Boss")){
						// Debug.DrawLine only shows in the Scene view.
						Debug.DrawLine(rayPointLeft.position, hit.point, Color.red);
						moveErrorLeftCollision = true;
					}else{
						moveErrorLeftCollision = false;
					}
				}else {
					moveErrorLeftCollision = false;
				}
				if(Physics.Raycast(rayPointRightCollision.position, direction, out hit, 1.1f)){
					if(hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel")
					   || hit.collider.CompareTag("Water") || hit.collider.CompareTag("Npc") || hit.collider.CompareTag("Rampart")
					   || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta")
					   || hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome")
                        || hit.collider.CompareTag("Boss")){
						Debug.DrawLine(rayPointRight.position, hit.point, Color.red);
						moveErrorRightCollision = true;
					}else{
						moveErrorRightCollision = false;
					}
				}else {
					moveErrorRightCollision = false;
				}
			}
		}
	}

    /// <summary>
    /// The MoveTo methods set this to true when a turn starts, and OnRotateOver clears it when
    /// iTween finishes.
    /// </summary>
    bool IsRotate
    {
        get { return isRotate; }
        set
        {
            isRotate = value;
        }
    }

    GameObject cannon;
    /// <summary>
    ///发射炮弹
    /// </summary>
    public void ShootCannon()
    {
        if (Global.Instance.GamePause) return;
        // Each launch uses one cannon from Global's count and sets UIGame.updateCannonCount.
        if (!cannon.activeSelf && Global.Instance.Cannons > 0)
        {
            cannon.transform.position = bulletPoint.position;
            cannon.transform.rotation = bulletPoint.rotation;
            cannon.SetActive(true);
            AudioManager.Instance.Play(clipSuperDaoDan, myTransform).Play();
            Global.Instance.Cannons--;
            UIGame.updateCannonCount = true;
        }
    }

    bool isRotate;

    // 向前移动
	public void MoveToForward() {
        if (Global.Instance.GamePause) return;
		// A turn tween starts only when the heading changes; repeated calls for the same direction
		// just keep Move true.
		if(!direction.Equals(Vector3.forward)){
			direction = Vector3.forward;
			iTween.RotateTo(gameObject,iTween.Hash("rotation",Vector3.zero,"time",0.1f,"easeType",iTween.EaseType.linear,
			"OnComplete", "OnRotateOver"));
			// Until OnRotateOver runs about 0.1 s later, Update skips translation and RayCollision
			// skips the side rays.
			IsRotate = true;
		}
        // The Move setter restores full speed, so holding the stick keeps the tank at
        // TankSpeedForCheck.
        Move = true;
	}

	// 向后移动
	public void MoveToBack() {
		if (Global.Instance.GamePause) return;
		if(!direction.Equals(Vector3.back)){
			direction = Vector3.back;
			iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,180,0),"time",0.1f,"easeType",iTween.EaseType.linear,
			"OnComplete", "OnRotateOver"));
			IsRotate = true;
		}
		Move = true;
	}

	// 向左移动
	public void MoveToLeft() {
		if (Global.Instance.GamePause) return;
		if(!direction.Equals(Vector3.left)){
			direction = Vector3.left;
			iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,-90,0),"time",0.1f,"easeType",iTween.EaseType.linear,
			"OnComplete", "OnRotateOver"));
			IsRotate = true;
		}
		Move = true;
	}

	// 向右移动
	public void MoveToRight() {
		if (Global.Instance.GamePause) return;
		if(!direction.Equals(Vector3.right)){
			direction = Vector3.right;
			iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,90,0),"time",0.1f,"easeType",iTween.EaseType.linear,
			"OnComplete", "OnRotateOver"));
			IsRotate = true;
		}
		Move = true;
	}

	// 旋转结束回调方法
	void OnRotateOver(){
		isRotate = false;
	}

    /// <summary>
    /// 坦克静止
    /// </summary>
    public void MoveStop()
    {
        // Only clears the flag; the speed itself decays in Update.
        if (Move)
        {
            Move = false;
        }
    }

    /// <summary>
    /// 移动开关接口
    /// </summary>
    bool Move
    {
        get { return move; }
        set
        {
            move = value;
            if (value)
            {
                // Setting Move to false leaves Speed alone, so braking in Update does the
                // slowdown.
                Speed = Global.Instance.TankSpeedForCheck;
            }
        }
    }
	
	/// <summary>
	/// The camera is panned only when the tank moves toward a side, has crossed x = 0, and the
	/// camera is still inside the limit for the current angle (about ±0.1 for angle01, ±3 for
	/// angle02). Vertical panning starts once the tank passes the border markers under the camera,
	/// and is limited to camera z between -15 and 3.
	/// </summary>
	void CameraFollow(){
		// && binds tighter than ||, so each line pairs one camera-x limit with one camera angle.
		if (CameraManager.Instance.transform.position.x > -0.1f && Global.Instance.cameraAngle == EnumData.CameraAngle.angle01 ||
		    CameraManager.Instance.transform.position.x > -3 && Global.Instance.cameraAngle == EnumData.CameraAngle.angle02){
			if (direction == Vector3.left){
				if (myTransform.position.x < 0){
					CameraManager.Instance.transform.Translate(Vector3.left * Speed * Time.deltaTime, Space.World);
				}
			}
		}

		if (Camera.main.transform.position.x < 0.1f && Global.Instance.cameraAngle == EnumData.CameraAngle.angle01 ||
		    Camera.main.transform.position.x < 3 && Global.Instance.cameraAngle == EnumData.CameraAngle.angle02){
			if (direction == Vector3.right){
				if (myTransform.position.x > 0){
					CameraManager.Instance.transform.Translate(Vector3.right * Speed * Time.deltaTime, Space.World);
				}
			}
		}
		
		// Vertical panning follows the tank's own Speed, so the camera keeps pace with the tank.
		if (myTransform.position.z > cameraBorderUp.position.z && direction == Vector3.forward){
			if (CameraManager.Instance.transform.position.z < 3)
				CameraManager.Instance.transform.Translate(Vector3.forward * Speed * Time.deltaTime, Space.World);
		}
		if (myTransform.position.z < cameraBorderDown.position.z && direction == Vector3.back){
			if (CameraManager.Instance.transform.position.z > -15)
				CameraManager.Instance.transform.Translate(Vector3.back * Speed * Time.deltaTime, Space.World);
		}
	}

    /// <summary>
    /// Invoked by name 0.1 s after OpenFire. It fires from the saved temp points, not from the
    /// current muzzles.
    /// </summary>
    void DoubleFire()
    {
        bulletM.LaunchBullet(tempLeftPoint.transform, 0);
        bulletM.LaunchBullet(tempRightPoint.transform, 0);
    }

    ///<summary>
    ///开火
    ///</summary>
    public void OpenFire(bool _double)
    {
        // OpenFire does nothing without a bullet manager or while GameingA is false.
        if (bulletM && Global.Instance.GameingA)
        {
            // 飞机的炮弹是左右发射
            if (Global.Instance.CurCheckedTank == EnumData.HeroTank.FeiJi)
            {
                bulletM.LaunchBullet(bulletPointLeft, 0);
                bulletM.LaunchBullet(bulletPointRight, 0);
                // FeiJi fires a second delayed pair here, so a double shot gives four bullets.
                if (_double || Global.Instance.XunZhang)
                {
                   
                    
                    tempLeftPoint.transform.position = bulletPointLeft.position;
                    tempLeftPoint.transform.rotation = bulletPointLeft.rotation;
                    tempRightPoint.transform.position = bulletPointRight.position;
                    tempRightPoint.transform.rotation = bulletPointRight.rotation;
                    Invoke("DoubleFire", 0.1f);
                }
                // Both flashes use bulletPoint's rotation, not the side muzzles' rotation.
                Instantiate(PrefabManager.Instance.fireEffect, bulletPointLeft.position, bulletPoint.rotation);
                Instantiate(PrefabManager.Instance.fireEffect, bulletPointRight.position, bulletPoint.rotation);
            }
            else // 其他坦克的炮弹是从工炮口发射
            {
                // A normal shot is one bullet from the main muzzle. A double or XunZhang shot
                // fires from the left and right muzzles instead, with no delayed volley.
                if (!_double && !Global.Instance.XunZhang)
                {
                    bulletM.LaunchBullet(bulletPoint, 0);
					// HeJin uses the ice muzzle flash in both branches.
					if (Global.Instance.CurCheckedTank == EnumData.HeroTank.HeJin)
						Instantiate(PrefabManager.Instance.fireEffectForIce, bulletPoint.position, bulletPoint.rotation);
					else 
	                    Instantiate(PrefabManager.Instance.fireEffect, bulletPoint.position, bulletPoint.rotation);
                }
                else
                {
                    bulletM.LaunchBullet(bulletPointLeft, 0);
                    bulletM.LaunchBullet(bulletPointRight, 0);
					if (Global.Instance.CurCheckedTank == EnumData.HeroTank.HeJin){
						Instantiate(PrefabManager.Instance.fireEffectForIce, bulletPointLeft.position, bulletPoint.rotation);
						Instantiate(PrefabManager.Instance.fireEffectForIce, bulletPointRight.position, bulletPoint.rotation);
					} else{
	                    Instantiate(PrefabManager.Instance.fireEffect, bulletPointLeft.position, bulletPoint.rotation);
	                    Instantiate(PrefabManager.Instance.fireEffect, bulletPointRight.position, bulletPoint.rotation);
					}
                }
            }
            //播放角色炮弹音效
            switch (Global.Instance.CurCheckedTank)
            {
                case EnumData.HeroTank.HuiXiong:
                    AudioManager.Instance.Play(clipZD01, myTransform).Play();
                    break;
                case EnumData.HeroTank.TianQi:
                    AudioManager.Instance.Play(clipZD02, myTransform).Play();
                    break;
                case EnumData.HeroTank.HuanYing:
                    AudioManager.Instance.Play(clipZD03, myTransform).Play();
                    break;
                case EnumData.HeroTank.HeJin:
                    AudioManager.Instance.Play(clipZD04, myTransform).Play();
                    break;
                case EnumData.HeroTank.FeiJi:
                    AudioManager.Instance.Play(clipZD05, myTransform).Play();
                    break;
                case EnumData.HeroTank.GangTieXia:
                    AudioManager.Instance.Play(clipZD06, myTransform).Play();
                    break;
                default:
                    break;
            }
        }
    }

    public float Hp
    {
        get { return hp; }
        set
        {

            // Any drop in hp shows the red damage overlay, once the HUD is there.
            if (value < hp && UIGame.Instance)
                UIGame.Instance.hongkuang.SetActive(true);
            hp = value;
            // Healing is capped at the tank's starting HP before the HUD shows it.
            if (hp > Global.Instance.TankHpForCheck)
                hp = Global.Instance.TankHpForCheck;
            if (UIGame.Instance)
                UIGame.Instance.UpdateHp();
            // Example: hp 3 hit by ATK 5 gives -2, which starts the death sequence. OnTriggerEnter
            // and Update check Hp <= 0, so neither starts it a second time.
            if (hp <= 0)
            {
                Global.Instance.GamePause = true;
                StartCoroutine("DieEffect");
                GameObject feature = (GameObject)Instantiate(PrefabManager.Instance.FeatureGameObject, transform.position, transform.rotation);
                // The spawned feature object gets a 2 s timer and is stored in
                // Global.Instance.Feature.
                feature.GetComponent<FeatureTimer>().SetTime(2f);
                Global.Instance.Feature = feature;
            }
        }
    }

    protected float Speed
    {
        get { return mySpeed; }
        set
        {
            mySpeed = value;
        }
    }

    /// <summary>
    /// Counts the explosions spawned by DieEffect.
    /// </summary>
    int temp = 0;
	/// <summary>
	/// 坦克的死亡表现
	/// </summary>
	/// <returns>The effect.</returns>
	IEnumerator DieEffect(){
        while (true)
        {
            if (temp >= 9) break;
            temp++;
            if (temp >= 9){
                Destroy(gameObject);
                Global.Instance.GameDie = true;
            }
            // Each explosion is offset by a random amount in [-2, 2] on x and z.
            Instantiate(effectDie, new Vector3(transform.position.x + Random.Range(-2f, 2f), transform.position.y, transform.position.z + Random.Range(-2f, 2f)), Quaternion.identity);
            yield return new WaitForSeconds(0.4f);
		}
	}	

	/// <summary>
	/// Assigned in Awake; the most recent Hero to wake is the one returned.
	/// </summary>
	static Hero instance = null;
	public static Hero Instance{
		get{ return instance;}
	}
}
