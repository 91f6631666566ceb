/*
 * Drives a boss that moves only along the four world axes toward the object tagged "Hero" and
 * fires straight bullets on a fixed timer. Update looks up the hero once, moves the boss along
 * `direction`, re-aims every `followCd` seconds and fires every `fireCd` seconds. FixedUpdate
 * casts two short rays along `direction` and re-aims through RandomDirction when either hits a
 * blocking tag. `direction`, `tempDir` and `follow` are the state these paths share. FixedUpdate
 * clears `follow` when blocked and Update sets it back at the end of each frame.
 */
using UnityEngine;

[RequireComponent(typeof(StraightBulletManager))]
public class Boss04 : MonoBehaviour
{
    public GameObject bullet;
    public Transform bulletPoint;
    public Transform rayPointLeft, rayPointRight;

    /// <summary>
    /// Starts at 10, below `maxHp`, and only HeroBullet hits lower it.
    /// </summary>
    private float hp = 10;
    private int maxHp = 20;
    private int speed = 5;
    private float fireCd = 3f;
    private float cdTimer;
    private float followCd = 3f;
    private float followCdTimer;
    private bool follow = true;
    private Vector3 direction = Vector3.zero;
    private GameObject hero;
    private Transform myTransform;
    private StraightBulletManager bulletM;
    /// <summary>
    /// Holds the last chosen axis code (0 forward, 1 back, 2 left, 3 right); -1 matches no case, so
    /// `direction` stays zero until a code is picked.
    /// </summary>
    private int tempDir = -1;//未知方向
    private RaycastHit hit;
    void Awake()
    {

        bulletM = GetComponent<StraightBulletManager>();
        myTransform = transform;
    }
    void Start()
    {
        // Runs in Start so that `bulletM`, cached in Awake, is already set.
        bulletM.InitBullet(bullet, bulletPoint, 5, 10, 2f, EnumData.bulletDisplay.bengdou, "NpcBullet", 0);
    }
    void FixedUpdate()
    {
        if (Global.Instance.TimeStop)
        {
            return;
        }

        // Rays from the left and right ray points cover both edges of the body, each reaching 1.1
        // units ahead along the current heading.
        if (Physics.Raycast(rayPointLeft.position, direction,out hit, 1.1f))
        {
        
            if (hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel") || hit.collider.CompareTag("Water") ||
                hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta") || hit.collider.CompareTag("diaobao")
                || hit.collider.CompareTag("EnemyHome"))
            {
                  
                Debug.DrawLine(rayPointLeft.position, hit.point, Color.red);
                RandomDirction();
                follow = false;
            }
           
            // A Rampart hit also matches the check above, so the heading is recomputed twice in
            // that case.
            if (hit.collider.CompareTag("Rampart")||hit.collider.CompareTag("Home"))
            {
                
                RandomDirction();
                follow = false;
            }
       
        }
        if (Physics.Raycast(rayPointRight.position,direction, out hit, 1.1f))
        {
      
            if (hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel") || hit.collider.CompareTag("Water") ||
                hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta") || hit.collider.CompareTag("diaobao")
                || hit.collider.CompareTag("EnemyHome"))
            {
                Debug.DrawLine(rayPointRight.position, hit.point, Color.red);
                RandomDirction();
                // Clearing `follow` skips this frame's re-aim timer in Update, but it does not
                // reset that timer.
                follow = false;
            }
            if (hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Home"))
            {

                RandomDirction();
                follow = false;
            }

        }
    }
    void OnTriggerEnter(Collider _other)
    {
        // Damage stops once hp reaches zero, so NpcCurrentCount is lowered only once; nothing here
        // destroys the boss.
        if (hp <= 0)
        {//已经死亡，不在进行检测；
            return;
        }
        if (_other.CompareTag("HeroBullet"))
        {
            hp = hp- _other.transform.GetComponent<Straight_Bullet>().ATK;
            // fireCd is only ever 3, so this branch does not run.
            if (hp < maxHp * 0.2f && fireCd == 5f)
            {
                fireCd = 3f;
            }
            if (hp <= 0)
            {       //死亡之后，减少npc的数量
                NpcManager.NpcCurrentCount --;
            }
        }
    }
    void Update()
    {
        if (!hero)
        {
            hero = GameObject.FindGameObjectWithTag("Hero");
            // Aims as soon as the hero is found, so movement starts from a real heading rather
            // than zero.
            RandomDirction();
            if (!hero)
            {
                return;
            }
        }
        // Moves in world space at `speed` units per second, 5 by default, whatever the boss's
        // rotation is.
        myTransform.Translate(direction * speed * Time.deltaTime, Space.World);
        if (follow)
        { 
            followCdTimer = followCdTimer + Time.deltaTime;
            if (followCdTimer >= followCd)
            {
                RandomDirction();
                followCdTimer = 0;
            }
        }
        cdTimer = cdTimer + Time.deltaTime;
        if (cdTimer >= fireCd)
        {
            // Setting the timer to 0 instead of subtracting `fireCd` drops any overshoot, so shots
            // come at least 3 s apart.
            bulletM.LaunchBullet(0);
            cdTimer = 0;
        }
        // Re-armed every frame, so only a frame whose FixedUpdate hit something skips the follow
        // timer.
        follow = true;
    }
    private void RandomDirction()
    {
        if (!hero)
        {
            return;
        }
        // The three distance checks do not overlap. If both gaps are over 2.5 a coin flip picks
        // the axis, if only one gap is over 2.5 that axis is used, and if neither is, `tempDir`
        // keeps its old value. Example: boss at (10,0,3) and hero at (0,0,2) give dx=10 and dz=1,
        // so tempDir=2 and the boss moves left toward the hero. After a hit, the new heading can
        // be the same blocked direction.
        if (Mathf.Abs(myTransform.position.x - hero.transform.position.x) > 2.5f)
        {
            if (Mathf.Abs(myTransform.position.z - hero.transform.position.z) > 2.5f)
            {
                // Random.Range(0,10) returns 0 to 9, so values below 5 give an even split between
                // the z axis and the x axis.
                int _random=Random .Range (0 ,10);
                if (_random < 5)
                {
                    if (myTransform.position.z - hero.transform.position.z  > 0)
                    {
                       
                        tempDir = 1;

                    }
                    else
                    {
                 
                        tempDir = 0;

                    }
                }
                else
                {
                    if (myTransform.position.x - hero.transform.position.x > 0)
                    {
               
                        tempDir = 2;
                    }
                    else
                    {
          
                        tempDir = 3;
                    }
                }
                
            }
        }
        if (Mathf.Abs(myTransform.position.x - hero.transform.position.x) < 2.5f)
        {
            if (Mathf.Abs(myTransform.position.z - hero.transform.position.z) > 2.5f)
            {
                if (myTransform.position.z - hero.transform.position.z > 0)
                {      
                    tempDir = 1;

                }
                else
                {
                    tempDir = 0;

                }
            }
        }
        if (Mathf.Abs(myTransform.position.x - hero.transform.position.x) > 2.5f)
        {
            if (Mathf.Abs(myTransform.position.z - hero.transform.position.z) < 2.5f)
            {
                if (myTransform.position.x - hero.transform.position.x > 0)
                {
                    tempDir = 2;
                }
                else
                {
                    tempDir = 3;
                }
            }
        }
            // Each case also turns the body to face its heading; an unmatched code leaves both the
            // heading and the rotation unchanged.
            switch (tempDir)
        {
            case 0:
                this.direction = Vector3.forward;
                this.myTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                break;
            case 1:
                this.direction = Vector3.back ;
                this.myTransform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                break;
            case 2:
                this.direction = Vector3.left;
                this.myTransform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                break;
            case 3:
                this.direction = Vector3.right;
                this.myTransform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                break;
        }
    }
}
