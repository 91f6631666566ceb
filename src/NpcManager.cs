/*
 * Builds every enemy tank for the current level up front as inactive objects in a static pool.
 * Update then releases them in small random batches, at random spawn points and after a random
 * cooldown, while fewer than a cap are active. Two static counters track active and remaining
 * enemies, and any drop in the active count takes one from the remaining count. That setter
 * refreshes the UI, starts a guide in one level and declares a win at zero. Awake resets this
 * shared state before Start refills the pool.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 管理敌人坦克，敌人坦克为预设置
/// </summary>
public class NpcManager : MonoBehaviour
{
    /// <summary>
    /// Spawn positions; Awake hides their renderers, and RealizeTanks picks among them through the
    /// points list.
    /// </summary>
    public Transform[] initPoint;

    public int minNpcInitNum = 1;

    /// <summary>
    /// Bounds for the random delay between batches; with the defaults any value from 1 to 1.8
    /// seconds.
    /// </summary>
    public float maxNpcCD = 1.8f;
    public float minNpcCD = 1f;

    public GameObject qingxing;

    public GameObject liequan;

    public GameObject xiniu;

    public GameObject zibao;

    public GameObject xiaoBoss;

    public GameObject AI;



    private float npcCD;

    private float npcCDTimer;

    /// <summary>
    /// Static, so it outlives a scene's manager; Awake clears it before Start refills it, and tanks
    /// leave it as they are activated.
    /// </summary>
    private static List<GameObject> npcLib = new List<GameObject>();

    private static int npcCurrentCount = 0;

    private static int npcTotalCount = 0;
    private int top = 5;
    /// <summary>
    /// Cap on simultaneously active enemies: 5 in level index 4 once the bomber guide has run, 8
    /// otherwise.
    /// </summary>
    private int npcTop
    {
        get
        {
            if (Global.Instance.Guide_Bombers == true && Global.Instance.CurCheckedLevel == 4)
            {
                return top;
            }
            else
            {
                return 8;
            }


        }
    }

    public static int NpcTotalCount
    {
        get
        {
            return npcTotalCount;
        }
        set
        {
            // Clamped so that the win check below sees 0 rather than a negative count.
            if (value < 0)
            {
                value = 0;
            }

            // Counts each change away from the level's starting total, so the assignment in Awake
            // adds nothing and each later decrement adds one.
            if (value != LevelData.levelNpcCout[Global.Instance.CurCheckedLevel])

                Global.Instance.task01TankNumber++;
            npcTotalCount = value;

            // In level index 4, the first time fewer than 10 enemies remain while the game GUI is
            // shown, the bomber guide starts. Setting the flag keeps it from repeating and also
            // lowers npcTop and the batch size.
            if (Global.Instance.Guide_Bombers == false && npcTotalCount < 10 && Global.Instance.CurCheckedLevel == 4)
            {
                print("bomber");
                if (UIManager.Instance.gameGUI.activeSelf == true)
                {
                    print("bomber");
                    Global.Instance.Guide_Bombers = true;
                    UIGame.Instance.BomberButtonGuideStart();
                }
            }

            if (UIGame.Instance)
            {
                UIGame.Instance.UpdateNpcCount();
            }
            if (npcTotalCount <= 0 && Global.Instance.GameingA)
            {
                Global.Instance.overKind = EnumData.OverKind.Win;
                Global.Instance.GameOver = true;
            }

        }
    }
    public static int NpcCurrentCount
    {
        get
        {
            return npcCurrentCount;
        }
        set
        {

            // Any decrease, whatever its size, removes exactly one from the remaining total; e.g.
            // 3 to 2 takes the total from 10 to 9, while increases leave it alone.
            if (value < npcCurrentCount)
            {
                NpcTotalCount--;
            }

            npcCurrentCount = value;

        }
    }
    private static NpcManager instance;

    public static NpcManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        Global.Instance.SuperTank = false;
        instance = this;
        npcLib.Clear();
        // Reset directly: through the setter, enemies left from the previous level would count as
        // a kill.
        npcCurrentCount = 0;
        NpcTotalCount = LevelData.levelNpcCout[Global.Instance.CurCheckedLevel];
        Global.Instance.BoundCurrentCount = 0;

        if (LevelData.levelBounsTimeCount[Global.Instance.CurCheckedLevel] != 0)
        {
            // Bonus time is in minutes, so 3 gives a 3-minute TimeSpan; 0 selects NUllTimer
            // instead.
            Global.Instance.Timer = new System.TimeSpan(0, LevelData.levelBounsTimeCount[Global.Instance.CurCheckedLevel], 0);
        }
        else
        {
            Global.Instance.Timer = Global.Instance.NUllTimer;
        }

        for (int i = 0; i < initPoint.Length; i++)
        {
            initPoint[i].renderer.enabled = false;
        }
    }

    void Start()
    {
        #region 坦克初始化

        // Each column of the level's row is how many tanks to pool for one pairing of body and AI;
        // a 0 pools none.
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 0], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI01);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 1], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI02);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 2], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI03);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 3], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI04);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 4], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI01);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 5], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI02);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 6], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI03);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 7], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI04);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 8], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI01);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 9], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI02);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 10], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI03);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 11], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI04);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 12], EnumData.NpcTank.ZiBao, EnumData.NpcAI.NpcAI05);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 13], EnumData.NpcTank.ZiBao, EnumData.NpcAI.NpcAI06);
        #endregion
    }

    void Update()
    {
        if (NpcCurrentCount < npcTop)
        {
            // With nothing active and enemies still to come, the timer is set to the full
            // cooldown, so adding deltaTime passes it and a batch can be released this frame.
            if (npcCurrentCount <= 0 && NpcTotalCount > 0)
            {
                npcCDTimer = npcCD;
            }
            npcCDTimer += Time.deltaTime;
            if (npcCDTimer >= npcCD && Global.Instance.GameingA)
            {
                npcCD = Random.Range(minNpcCD, maxNpcCD);
                npcCDTimer = 0;
                RealizeTanks();

            }

        }
        if (Global.Instance.BossAppear)
        {
            // Levels 29 and 44 spawn a boss once BossAppear is true, clearing the flag first so
            // this happens once. Its point comes from the points list left by the last
            // RealizeTanks call, and it is not added to NpcCurrentCount here.
            if (Global.Instance.CurCheckedLevel == 29 || Global.Instance.CurCheckedLevel == 44)
            {
                Global.Instance.BossAppear = false;
                tempPointId = Random.Range(0, points.Count);
                GameObject _npc = (GameObject)Instantiate(PrefabManager.Instance.boss02,
                initPoint[points[tempPointId]].position, Quaternion.identity);
                _npc.GetComponent<NpcBossAI>().SetAIData();
                // A Feature object with a 2-second timer is placed at the new enemy and stored in
                // Global.Feature, as for the small boss below.
                GameObject _featuer = (GameObject)Instantiate(PrefabManager.Instance.FeatureGameObject, _npc.transform.position, _npc.transform.rotation);
                _featuer.GetComponent<FeatureTimer>().SetTime(2f);
                Global.Instance.Feature = _featuer;

            }
        }

    }

    /// <summary>
    /// Instantiates the body prefab for the kind at the parent's position and rotation and parents
    /// it there; kinds without a case add nothing.
    /// </summary>
    public void SetTankSkin(EnumData.NpcTank _skin, Transform _parent)
    {
        switch (_skin)
        {
            case EnumData.NpcTank.QingXing:
                GameObject _npc = (GameObject)Instantiate(qingxing, _parent.position, _parent.rotation);
                _npc.transform.parent = _parent;
                break;
            case EnumData.NpcTank.LieQuan:
                GameObject _npc02 = (GameObject)Instantiate(liequan, _parent.position, _parent.rotation);
                _npc02.transform.parent = _parent;
                break;
            case EnumData.NpcTank.XiNiu:
                GameObject _npc03 = (GameObject)Instantiate(xiniu, _parent.position, _parent.rotation);
                _npc03.transform.parent = _parent;
                break;
            case EnumData.NpcTank.ZiBao:
                GameObject _npc04 = (GameObject)Instantiate(zibao, _parent.position, _parent.rotation);
                _npc04.transform.parent = _parent;
                break;
            case EnumData.NpcTank.BossXiao:
                GameObject _boss04 = (GameObject)Instantiate(PrefabManager.Instance.boss04, _parent.position, _parent.rotation);
                _boss04.transform.parent = _parent;
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Spawn indices still free in the current batch; points[tempPointId] gives the index into
    /// initPoint.
    /// </summary>
    private List<int> points = new List<int>();

    /// <summary>
    /// 每次AI坦克出现的数量
    /// </summary>
    private int tempInitNum, tempId, tempPointId;
    /// <summary>
    /// 刷新AI坦克
    /// </summary>
    private void RealizeTanks()
    {
        // Refilled each batch, with each used point removed, so pooled tanks released in one batch
        // never share a spawn point.
        points.Clear();
        for (int i = 0; i < initPoint.Length; i++)
        {
            points.Add(i);
        }
        // Random.Range with ints excludes the upper bound: batches are 1 or 2 tanks in guided
        // level 4, otherwise 2 or 3.
        if (Global.Instance.Guide_Bombers && Global.Instance.CurCheckedLevel == 4)
        {
            tempInitNum = Random.Range(1, 3);
        }
        else
        {
            tempInitNum = Random.Range(2, 4);
        }

        for (int j = 0; j < tempInitNum; j++)
        {
            if (NpcCurrentCount >= npcTop)
            {
                break;
            }
            if (npcLib.Count > 0)
            {
                tempPointId = Random.Range(0, points.Count);
                tempId = Random.Range(0, npcLib.Count);
                // A null or already active pick is skipped without retrying, so a batch can
                // release fewer tanks than tempInitNum.
                if (npcLib[tempId] != null && !npcLib[tempId].activeSelf)
                {
                    npcLib[tempId].transform.position = initPoint[points[tempPointId]].position;
                    points.RemoveAt(tempPointId);
                    npcLib[tempId].SetActive(true);
                    // Removed once activated, so each pooled tank is released only once.
                    npcLib.RemoveAt(tempId);
                    NpcCurrentCount++;
                }
            }
            else
            {
                // With the pool empty, levels 29, 44, 14 and 39 react when nothing is active and
                // one enemy remains. They show the warning and count one active enemy without
                // spawning a tank here, which keeps the block from firing again.
                if (Global.Instance.CurCheckedLevel == 29 || Global.Instance.CurCheckedLevel == 44)
                {
                    if (NpcCurrentCount == 0 && NpcTotalCount == 1)
                    {
                        PrefabManager.Instance.warning.SetActive(true);
                        NpcCurrentCount++;
                    }
                }
                // Levels 4, 19 and 34 instead spawn the small boss at a free point, built from the
                // AI prefab with the BossXiao body and AI.
                if (Global.Instance.CurCheckedLevel == 4 || Global.Instance.CurCheckedLevel == 19 || Global.Instance.CurCheckedLevel == 34)
                {
                    if (NpcCurrentCount == 0 && NpcTotalCount == 1)
                    {
                        PrefabManager.Instance.warning.SetActive(true);
                        tempPointId = Random.Range(0, points.Count);
                        GameObject _npc = (GameObject)Instantiate(AI, initPoint[points[tempPointId]].position, Quaternion.identity);
                        SetTankSkin(EnumData.NpcTank.BossXiao, _npc.transform);
                        _npc.GetComponent<NpcAI>().SetAIData(EnumData.NpcAI.NpcXiaoBoss, EnumData.NpcTank.BossXiao);
                        NpcCurrentCount++;
                        GameObject _featuer = (GameObject)Instantiate(PrefabManager.Instance.FeatureGameObject, _npc.transform.position, _npc.transform.rotation);
                        _featuer.GetComponent<FeatureTimer>().SetTime(2f);
                        Global.Instance.Feature = _featuer;
                    }
                }
                if (Global.Instance.CurCheckedLevel == 14 || Global.Instance.CurCheckedLevel == 39)
                {
                    if (NpcCurrentCount == 0 && NpcTotalCount == 1)
                    {
                        PrefabManager.Instance.warning.SetActive(true);
                        NpcCurrentCount++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 初始化AI控制的坦克
    /// </summary>
    private void InitTanks(int _count, EnumData.NpcTank _kind, EnumData.NpcAI _npcAI)
    {
        // Creates _count tanks at the origin and gives each its body and AI settings. Each is then
        // added to the pool inactive, so RealizeTanks can place and enable it later.
        for (int i = 0; i < _count; i++)
        {
            GameObject npc = (GameObject)Instantiate(AI, Vector3.zero, Quaternion.identity);
            SetTankSkin(_kind, npc.transform);
            npc.GetComponent<NpcAI>().SetAIData(_npcAI, _kind);

            npcLib.Add(npc);
            npc.SetActive(false);
        }
    }


}
