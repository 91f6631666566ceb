/*
 * Drives timed power-up states held as flags on Global. A Start flag set elsewhere is a one-shot
 * request that this component clears while zeroing the matching timer. The state flag then counts
 * up while play is active and is cleared when its duration runs out, along with any hero effect.
 * Start resets the flags for a new round. Update only runs the timers while GameingA is true, so
 * time outside play does not count.
 */
using UnityEngine;

public class PropsManager : MonoBehaviour
{
    /// <summary>
    /// Elapsed seconds for each timed state. Each one is zeroed both on its request and on expiry.
    /// </summary>
    private float TimeStopTimer;
    private float BaoHuZhaoTimer;
    private float TieQiaoTimer;
    private float XunZhangTimer;

    /// <summary>
    /// Durations in seconds: 10 for TimeStop, BaoHuZhao and XunZhang, and 20 for TieQiao.
    /// </summary>
    private float TimeStopTime = 10;
    private float BaoHuZhaoTime = 10;
    private float TieQiaoTime = 20;
    private float XunZhangTime = 10;

    void Start ()
    {
        Global.Instance.TimeStop = false;
        Global.Instance.BaoHuZhao = true;
        Global.Instance.TieQiao = false;
        Global.Instance.XueBao = false;
        Global.Instance.TieQiaoStateForGlobal = false;
        // With SuperTank, XunZhang starts on and its timer is never advanced in Update, so it
        // lasts the whole round.
        if (Global.Instance.SuperTank)
        {
            Global.Instance.XunZhang = true;
            Hero.Instance.effectKuangBao.SetActive(true);
        }
        else
        {
            Global.Instance.XunZhang = false;
            Hero.Instance.effectKuangBao.SetActive(false);
        }

        Global.Instance.BomberOk = false;

        // BaoHuZhao starts on with its timer at 7, so this opening instance lasts only 3 s of
        // active play.
        BaoHuZhaoTimer = 7;
    }

    
    void Update ()
    {
        if (!Global.Instance.GameingA)
            return ;
        // Requests are handled before the state checks in the same frame, so the timer is already
        // zero when counting resumes.
        if (Global.Instance.StartTimeStop)
        {
            Global.Instance.StartTimeStop = false;
            TimeStopTimer = 0;
        }
        if (Global.Instance.TimeStop)
        {
            TimeStopTimer += Time.deltaTime;
            if (TimeStopTimer >= TimeStopTime)
            {
                Global.Instance.TimeStop = false;
                TimeStopTimer = 0;
            }
        }
        if (Global.Instance.StartBaoHuZhao)
        {
            Global.Instance.StartBaoHuZhao = false;
            BaoHuZhaoTimer = 0;
        }
        if (Global.Instance.BaoHuZhao)
        {
            BaoHuZhaoTimer += Time.deltaTime;
            if (BaoHuZhaoTimer >= BaoHuZhaoTime)
            {
                Global.Instance.BaoHuZhao = false;
                BaoHuZhaoTimer = 0;
                Hero.Instance.effectBaoHuZhao.SetActive(false);
            }
        }
        if (Global.Instance.StartTieQiao)
        {
            Global.Instance.StartTieQiao = false;
            TieQiaoTimer = 0;

            // Besides restarting the timer, the TieQiao request sets Hp to 0 for every non-boss
            // NpcAI within 4 units of Home.
            GameObject[] npc = GameObject.FindGameObjectsWithTag("Npc");
            for (int i = 0; i < npc.Length; i++)
            {
                if (npc[i].GetComponent<NpcAI>())
                {
                    if (Vector3.Distance(npc[i].transform.position, Home.Instance.transform.position) <= 4 && npc[i].GetComponent<NpcAI>().IsBoss == false)
                        npc[i].GetComponent<NpcAI>().Hp = 0;
                }
            }
        }
        if (Global.Instance.TieQiao)
        {
            TieQiaoTimer += Time.deltaTime;
            if (TieQiaoTimer >= TieQiaoTime)
            {
                Global.Instance.TieQiao = false;
                TieQiaoTimer = 0;
            }
        }

        // One-shot heal of half of TankHpForCheck. For example, 200 adds 100 Hp, and the flag is
        // cleared so it applies once.
        if (Global.Instance.XueBao)
        {
            Global.Instance.XueBao = false;
            Hero.Instance.Hp += Global.Instance.TankHpForCheck / 2f ;
        }

        if (Global.Instance.StartXunZhang)
        {
            Global.Instance.StartXunZhang = false;
            XunZhangTimer = 0;
        }
        // The timer is skipped for SuperTank, which keeps XunZhang active.
        if (Global.Instance.XunZhang && !Global.Instance.SuperTank)
        {
            XunZhangTimer += Time.deltaTime;
            if (XunZhangTimer >= XunZhangTime)
            {
                Global.Instance.XunZhang = false;
                XunZhangTimer = 0;
                Hero.Instance.effectKuangBao.SetActive(false);
            }
        }


        // One-shot effect that runs in a single frame. Non-boss NPCs get Hp 0 and bosses lose 20%
        // of MaxHp (500 loses 100). Tagged diaobao and guanglingta objects each lose half of their
        // base HP from TankData. It then sets BomberBoss and clears GamePause.
        if (Global.Instance.BomberOk)
        {
            Global.Instance.BomberOk = false;
            Global.Instance.BomberBoss = true;
            GameObject[] npc = GameObject.FindGameObjectsWithTag("Npc");
            for (int i = 0; i < npc.Length; i++)
            {
                if (npc[i].GetComponent<NpcAI>())
                {
                    if (npc[i].GetComponent<NpcAI>().IsBoss == false)
                        npc[i].GetComponent<NpcAI>().Hp = 0;
                    else
                        npc[i].GetComponent<NpcAI>().Hp -= npc[i].GetComponent<NpcAI>().MaxHp * 0.2f;
                }
            }
            GameObject[] npc_DiaoBao = GameObject.FindGameObjectsWithTag("diaobao");
            for (int i = 0; i < npc_DiaoBao.Length; i++)
            {
                if (npc_DiaoBao[i].GetComponent<DiaoBao>())
                {
                    npc_DiaoBao[i].GetComponent<DiaoBao>().HP -= TankData.Instance.DiaoBaoHP * 0.5f;
                }
            }
            GameObject[] npc_GuangLingTa = GameObject.FindGameObjectsWithTag("guanglingta");
            for (int i = 0; i < npc_GuangLingTa.Length; i++)
            {
                if (npc_GuangLingTa[i].GetComponent<GuangLingTaHP>())
                {
                    npc_GuangLingTa[i].GetComponent<GuangLingTaHP>().HP -= TankData.Instance.GuangLingTaHP * 0.5f;
                }
            }


            Global.Instance.GamePause = false;
        }
    }
}
