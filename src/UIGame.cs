/*
 * In-game HUD showing gold, enemy count, hero health, an optional countdown and the stock of four
 * consumable items. It also queues short prompt popups. Other code requests refreshes by setting
 * the static update flags or raising prompt flags on Global, and Update consumes them once a hero
 * object exists. It also drives the bomber button guide and offers the prop gift panel once the
 * hero's health drops below half.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGame : MonoBehaviour {
    /// <summary>
    /// Other code sets these to request a redraw of the matching stock label and buy button on the
    /// next Update, which clears each one after handling it.
    /// </summary>
    public static bool updateBomberCount = false;
    public static bool updateCannonCount = false;
    public static bool updateTieQiaoCount = false;
    public static bool updateXiongBaoCount = false;

    private static UIGame instance;
    public static UIGame Instance { get { return instance; } }

    public GameObject guideForControl;
    public GameObject blackCiBaoTa;

    public GameObject bomberGuide;
    public GameObject bomberJiantou;
    public UIWidget bomberButtonW;
    public UISprite bomberButton01;
    public UISprite bomberButton02;
    public UISprite bomberButton03;

    public GameObject hongkuang;

    public GameObject promptHpBack;
    public GameObject promptTimeStop;
    public GameObject promptXunZhang;
    public GameObject promptTieQiao;
    public GameObject promptBaoHuZhao;
    public GameObject promptBoundTask;

    public GameObject taskPrompt;
    public GameObject starEffec;

    public UISprite bossHp;
    public GameObject coinIco;
    public UILabel timerLabel;
    public UILabel goldLabel;
    public UILabel npcCout;
    public UILabel bomber;
    public UILabel cannons;
    public UILabel xiongBao;
    public UILabel tieQiaos;
    public GameObject bomberBuy;
    public GameObject cannonBuy;
    public GameObject tieQiaoBuy;
    public GameObject xiongBaobuy;

    public GameObject buttonPropLiBao;

    public AudioClip taskClip;

    public UISprite heroHP;

    private Hero hero;
    private float tempTimer;
    /// <summary>
    /// Queue of prompt codes 0–5, mapping to promptHpBack, promptTimeStop, promptTieQiao,
    /// promptXunZhang, promptBaoHuZhao and promptBoundTask.
    /// </summary>
    private List<int> promptData = new List<int>();

    void Awake() {
        instance = this;

        UIEventListener.Get(buttonPropLiBao).onClick = OnPropLiBaoCallback;
    }

    private void OnEnable() {
        if (Global.Instance == null) {
            return;
        }

        // Reset on each enable: the gift button is hidden, pending prompts are dropped and all
        // four item counters are forced to refresh.
        buttonPropLiBao.SetActive(false);
        promptData.Clear();
        updateBomberCount = true;
        updateCannonCount = true;
        updateTieQiaoCount = true;
        updateXiongBaoCount = true;
        timerLabel.text = string.Empty;
        // The countdown label is shown only when Timer differs from NUllTimer.
        if (Global.Instance.Timer != Global.Instance.NUllTimer) {
            timerLabel.gameObject.SetActive(true);
        }
        else {
            timerLabel.gameObject.SetActive(false);
        }

        UpdateGold();
        UpdateScore();
        UpdateHp();
        UpdateNpcCount();

        hongkuang.SetActive(false);
        bossHp.gameObject.SetActive(false);
    }

    private void OnDisable() {
        if (guideForControl.activeSelf) {
            guideForControl.SetActive(false);
        }
        NGUITools.SetActive(promptHpBack, false);
        NGUITools.SetActive(promptBaoHuZhao, false);
        NGUITools.SetActive(promptTieQiao, false);
        NGUITools.SetActive(promptXunZhang, false);
        NGUITools.SetActive(promptTimeStop, false);
        NGUITools.SetActive(promptBoundTask, false);
        hongkuang.SetActive(false);
        bossHp.gameObject.SetActive(false);
    }

	void Start () {
	
	}

    /// <summary>
    /// Lets the gift button appear once; UpdateHp sets it to false when it shows the button.
    /// </summary>
    public bool libao = true;

	void Update () {
        if (Global.Instance == null) {
            return;
        }

        // Nothing else in Update runs until an object tagged "Hero" with a Hero component is
        // found, and the search repeats every frame until then.
        if (hero == null) {
            if (GameObject.FindGameObjectWithTag("Hero")) {
                hero = GameObject.FindGameObjectWithTag("Hero").GetComponent<Hero>();
            }
            if (hero == null) {
                return;
            }
        }


        if(updateBomberCount) {
            updateBomberCount = false;
            bomber.text = Global.Instance.Bombers.ToString();
            // At zero or below, the buy button is shown next to the count; the activeSelf checks
            // avoid redundant SetActive calls.
            if (Global.Instance.Bombers <= 0) {
                if (!bomberBuy.activeSelf) {
                    bomberBuy.SetActive(true);
                }
            }
            else {
                if (bomberBuy.activeSelf) {
                    bomberBuy.SetActive(false);
                }
            }
        }

        if (updateXiongBaoCount) {
            updateXiongBaoCount = false;
            xiongBao.text = Global.Instance.XiongBaos.ToString();
            if (Global.Instance.XiongBaos <= 0) {
                if (!xiongBaobuy.activeSelf) {
                    xiongBaobuy.SetActive(true);
                }
            }
            else {
                if (xiongBaobuy.activeSelf) {
                    xiongBaobuy.SetActive(false);
                }
            }
        }

        if (updateCannonCount) {
            updateCannonCount = false;
            cannons.text = Global.Instance.Cannons.ToString();
            if (Global.Instance.Cannons <= 0) {
                if (!cannonBuy.activeSelf) {
                    cannonBuy.SetActive(true);
                }
            }
            else {
                if (cannonBuy.activeSelf) {
                    cannonBuy.SetActive(false);
                }
            }
        }

        if (updateTieQiaoCount) {
            updateTieQiaoCount = false;
            tieQiaos.text = Global.Instance.BuyedTieQiao.ToString();
            if (Global.Instance.BuyedTieQiao <= 0) {
                if (!tieQiaoBuy.activeSelf) {
                    tieQiaoBuy.SetActive(true);
                }
            }
            else {
                if (tieQiaoBuy.activeSelf) {
                    tieQiaoBuy.SetActive(false);
                }
            }
        }

        // The countdown runs only while a timer is set and not yet at zero, and it ticks only
        // while GameingA is true.
        if (Global.Instance.Timer != Global.Instance.NUllTimer && Global.Instance.Timer.TotalSeconds != 0) {
            if (Global.Instance.GameingA) {
                tempTimer += Time.deltaTime;
                // One second is removed each time more than a second has built up; resetting to 0
                // drops the excess.
                if (tempTimer > 1) {
                    tempTimer = 0;
                    Global.Instance.Timer = Global.Instance.Timer.Subtract(new System.TimeSpan(0, 0, 1));
                }
            }

            // Shows mm:ss from the Minutes and Seconds components, e.g. 2 min 5 s gives "02:05";
            // whole hours are not shown.
            if (timerLabel.text != Global.Instance.Timer.Minutes.ToString("00") + ":" + Global.Instance.Timer.Seconds.ToString("00")) {
                timerLabel.text = Global.Instance.Timer.Minutes.ToString("00") + ":" + Global.Instance.Timer.Seconds.ToString("00");
            }
        }

        // Each frame takes at most the front entry of the queue. Codes 0–4 each wait while any of
        // the other four of those popups is active, which keeps the order; code 5 is shown at once
        // with its sound.
        if (promptData.Count > 0) {
            switch (promptData[0]) { 
                case 0:
                    if (!promptTieQiao.activeSelf && !promptXunZhang.activeSelf && !promptTimeStop.activeSelf
                        && !promptBaoHuZhao.activeSelf) {
                        NGUITools.SetActive(promptHpBack, true);
                        promptData.RemoveAt(0);
                    }
                    break;
                case 1:
                    if (!promptTieQiao.activeSelf && !promptXunZhang.activeSelf && !promptHpBack.activeSelf
                        && !promptBaoHuZhao.activeSelf) {
                        NGUITools.SetActive(promptTimeStop, true);
                        promptData.RemoveAt(0);
                    }
                    break;
                case 2:
                    if (!promptHpBack.activeSelf && !promptXunZhang.activeSelf && !promptTimeStop.activeSelf
                        && !promptBaoHuZhao.activeSelf) {
                        NGUITools.SetActive(promptTieQiao, true);
                        promptData.RemoveAt(0);
                    }
                    break;
                case 3:
                    if (!promptTieQiao.activeSelf && !promptHpBack.activeSelf && !promptTimeStop.activeSelf
                        && !promptBaoHuZhao.activeSelf) {
                        NGUITools.SetActive(promptXunZhang, true);
                        promptData.RemoveAt(0);
                    }
                    break;
                case 4:
                    if (!promptTieQiao.activeSelf && !promptXunZhang.activeSelf && !promptTimeStop.activeSelf
                        && !promptHpBack.activeSelf) {
                        NGUITools.SetActive(promptBaoHuZhao, true);
                        promptData.RemoveAt(0);
                    }
                    break;
                case 5:
                    NGUITools.SetActive(promptBoundTask, true);
                    AudioManager.Instance.Play(taskClip, transform.position, false).Play();
                    promptData.RemoveAt(0);
                    break;
            }
        }

        // Flags raised on Global move into the queue after the queue step, so a new prompt appears
        // on a later frame at the earliest; flags raised together are queued in code order 0 to 5.
        if (Global.Instance.xueBaoPrompt) {
            Global.Instance.xueBaoPrompt = false;
            promptData.Add(0);
        }
        if (Global.Instance.timeStopPrompt) {
            Global.Instance.timeStopPrompt = false;
            promptData.Add(1);
        }
        if (Global.Instance.tieQiaoPrompt) {
            Global.Instance.tieQiaoPrompt = false;
            promptData.Add(2);
        }
        if (Global.Instance.xunZhangPrompt) {
            Global.Instance.xunZhangPrompt = false;
            promptData.Add(3);
        }
        if (Global.Instance.baoHuZhaoPrompt) {
            Global.Instance.baoHuZhaoPrompt = false;
            promptData.Add(4);
        }
        if (Global.Instance.boundTaskPrompt) {
            Global.Instance.boundTaskPrompt = false;
            promptData.Add(5);
        }
    }

    /// <summary>
    /// The fill is Hp over TankHpForCheck and is rewritten only on change. When Hp is also below
    /// half of TankHpForCheck (e.g. 40 of 100), the gift button is shown once.
    /// </summary>
    public void UpdateHp() {
        if (heroHP.fillAmount != Hero.Instance.Hp / Global.Instance.TankHpForCheck) {
            heroHP.fillAmount = Hero.Instance.Hp / Global.Instance.TankHpForCheck;
            if (libao && Hero.Instance.Hp < Global.Instance.TankHpForCheck / 2f) {
                buttonPropLiBao.SetActive(true);
                libao = false;
            }
        }
    }

    public void UpdateScore() {
    }

    public void UpdateGold() {
        // On a change, the coin icon jumps to 1.4 scale and eases back to 1 over 0.2 s, and a star
        // effect is spawned at it.
        if (goldLabel.text != Global.Instance.CurGolds.ToString()) {
            coinIco.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            Instantiate(starEffec, coinIco.transform.position, Quaternion.identity);

            iTween.ScaleTo(coinIco, iTween.Hash(
                "scale", Vector3.one,
                "time", 0.2f,
                "easeType", iTween.EaseType.easeInBack));

            goldLabel.text = Global.Instance.CurGolds.ToString();
        }
    }

    public void UpdateNpcCount() {
        // Reads the static NpcTotalCount and updates the label only when it changes.
        if (npcCout.text != NpcManager.NpcTotalCount.ToString()) {
            npcCout.text = NpcManager.NpcTotalCount.ToString();
        }
    }

    /// <summary>
    /// Pauses the game and lifts the bomber button widgets to depths 40–43 so they sit above the
    /// guide overlay; BomberButtonGuideOver restores depths 0–3 and resumes.
    /// </summary>
    public void BomberButtonGuideStart() {
        Global.Instance.GamePause = true;
        bomberGuide.SetActive(true);
        bomberJiantou.SetActive(true);

        bomberButtonW.depth = 40;
        bomberButton01.depth = 41;
        bomberButton02.depth = 42;
        bomberButton03.depth = 43;
    }

    public void BomberButtonGuideOver() {
        Global.Instance.GamePause = false;
        bomberGuide.SetActive(false);
        bomberJiantou.SetActive(false);

        bomberButtonW.depth = 0;
        bomberButton01.depth = 1;
        bomberButton02.depth = 2;
        bomberButton03.depth = 3;
    }

    private void OnPropLiBaoCallback(GameObject _button) {
        // The gift panel opens only during active play with enemies left, a living hero and, if a
        // Home exists, a living home; opening it slows time to 0.01.
        if (!Global.Instance.GameingA || NpcManager.NpcTotalCount == 0 || Hero.Instance.Hp <= 0.0F) {
            return;
        }
        if (Home.Instance != null && Home.Instance.Hp <= 0) {
            return;
        }

        UIManager.Instance.propLiBao.SetActive(true);
        Time.timeScale = 0.01F;
    }
}
