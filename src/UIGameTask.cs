/*
 * Shows the task panel before a stage. OnEnable fills the stage title from
 * Global.Instance.CurCheckedLevel, blocks input through UIManager.Instance.inputBan, and hides and
 * enlarges each part. Init then slides the panel in, and a chain of Invoke calls reveals the parts
 * one at a time. The last step shows the start button, starts a blink on startBg and lifts the
 * input block. Tapping start sets up a guide or unpauses the game, then the panel flies to the
 * pause button while shrinking. The scale-in of the reveal depends on OnEnable having set the
 * parts to 1.5 first.
 */
using UnityEngine;

public class UIGameTask : MonoBehaviour {

    public GameObject blackBg;
    public UILabel levelTitle;
    public UILabel levelTitle01;
    public GameObject benGuanRenWu;//本关任务
    public GameObject jiangLiRenWu;//奖励任务
    public GameObject levelAbout;//关卡奖励
    public GameObject startBg;//开始光效
    public GameObject boundAbout;//宝箱奖励
    public Transform initPoint;
    public Transform endPoint;
    public AudioClip gameBg; 
    public GameObject startButton;//开始按钮
    public GameObject taskButton;
    public GameObject pauseButton;
  

    private bool startFlare = false;
    /// <summary>
    /// Seconds since the last startBg toggle; it only advances while startFlare is set.
    /// </summary>
    private float temp;
    /// <summary>
    /// Delay between reveal steps. scaleJianGe is the length of each scale tween, so a 0.3 s tween
    /// is still running when the next part appears 0.2 s later.
    /// </summary>
    private float displayJianGe = 0.2f;
    private float scaleJianGe = 0.3f;

    private static UIGameTask instance = null;
    public static UIGameTask Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        UIEventListener.Get(startButton).onClick = OnGameTaskCallback;
        instance = this;
    }
    private void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }
     
        // CurCheckedLevel is zero-based and stages come 15 to a group. Index 16 gives 17, shown as
        // 2-2. Index 14 gives 15, which the first formula would show as 2-0, so the else branch
        // writes it as 1-15.
        if ((Global.Instance.CurCheckedLevel + 1) % 15 != 0)
        {
            levelTitle.text = "Level task" + ((Global.Instance.CurCheckedLevel + 1) / 15 + 1) + "-" + (Global.Instance.CurCheckedLevel + 1) % 15;
            levelTitle01.text = LevelData.levelName[Global.Instance.CurCheckedLevel];
        }
        else
        {
            
            levelTitle.text = "Level task" + (Global.Instance.CurCheckedLevel + 1) / 15 + "-" + 15;
            levelTitle01.text = LevelData.levelName[Global.Instance.CurCheckedLevel];
        }
        UIManager.Instance.inputBan.SetActive(true);
        startFlare = false;
        blackBg.SetActive(true);
        levelTitle01.gameObject.SetActive(false);
        benGuanRenWu.SetActive(false);
        levelAbout.SetActive(false);
        jiangLiRenWu.SetActive(false);
        boundAbout.SetActive(false);
        startBg.gameObject.SetActive(false);

        // Parts start at 1.5 so that the ScaleTo calls in the reveal chain shrink them to 1.
        levelTitle01.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        levelAbout.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        boundAbout.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }

    void Update()
    {
        if (startFlare)
        {
            temp += Time.deltaTime;
            if (temp > 0.4f)
            {
                temp = 0;
                if (startBg.activeSelf)
                {
                    startBg.SetActive(false);
                }
                else
                {
                    startBg.SetActive(true);
                }
            }
        }
    }

    public  void Init()
    {
        transform.position = initPoint.position;
        // Measured from Init, the title appears at 0.1 s and each later part 0.2 s after the one
        // before, so the start button shows at about 1.1 s.
        iTween.MoveTo(gameObject, iTween.Hash("position", endPoint.position, "time",0.1f));
        Invoke("DisplayLevelTitle", 0.1f);
    }

    private void DisplayLevelTitle()
    {
        levelTitle01.gameObject.SetActive(true);
        iTween.ScaleTo(levelTitle01.gameObject, iTween.Hash("scale", Vector3.one, "time", scaleJianGe, "easeType", iTween.EaseType.easeInBack));

        Invoke("DisplayBenGuanRenWu", displayJianGe); 
    }
    private void DisplayBenGuanRenWu()
    {
        benGuanRenWu.SetActive(true);
        Invoke("DisplayLevelAbout", displayJianGe);
    }
    private void DisplayLevelAbout()
    {
        levelAbout.SetActive(true);
        iTween.ScaleTo(levelAbout, iTween.Hash("scale", Vector3.one, "time", scaleJianGe, "easeType", iTween.EaseType.easeInBack));
        Invoke("DisplayJiangLiRenWu", displayJianGe);
    }
    private void DisplayJiangLiRenWu()
    {
        jiangLiRenWu.SetActive(true);
        Invoke("DisplayBoundAbout", displayJianGe);
    }
    private void DisplayBoundAbout()
    {
        boundAbout.SetActive(true);
        iTween.ScaleTo(boundAbout, iTween.Hash("scale", Vector3.one, "time", scaleJianGe, "easeType", iTween.EaseType.easeInBack));
        Invoke("DisplayStart", displayJianGe);
    }
    private void DisplayStart()
    {
        NGUITools.SetActive(startButton, true);
        startBg.SetActive(true);
        startFlare = true;
        // Lifts the input block that OnEnable set, which stays on for the whole reveal.
        UIManager.Instance.inputBan.SetActive(false);
    }

    private void OnGameTaskCallback(GameObject _button)
    {
        blackBg.SetActive(false);
        NGUITools.SetActive(startButton, false);
        
        // Only the last branch sets GameingA and clears GamePause; the two guide branches leave
        // both flags as they were. The second guide is tied to CurCheckedLevel 3.
        if (!Global.Instance.Guide_Control)
        {
            UIGame.Instance.guideForControl.SetActive(true);
        }
        else if (!Global.Instance.Guide_CiBaoTa && Global.Instance.CurCheckedLevel == 3)
        {
            UIGame.Instance.blackCiBaoTa.SetActive(true);
            UIGuide.Instance.jiantouForCiBaoTa.SetActive(true);
        }
        else
        {
            Global.Instance.GameingA = true;
            Global.Instance.GamePause = false;
        }

        iTween.MoveTo(gameObject, iTween.Hash("position", pauseButton.transform.position, "time", 0.2f, "easeType", iTween.EaseType.linear));
        // onComplete calls OnScaleCallback on this object when the 0.2 s shrink ends.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 0.1f), "time", 0.2f, "easeType", iTween.EaseType.linear, "onComplete", "OnScaleCallback"));
    }
    private void OnScaleCallback()
    {
        // Restores full scale before deactivating, because neither OnEnable nor Init resets the
        // panel's own scale; without this it would come back at 0.1.
        transform.localScale = new Vector3(1f, 1f, 1f);
        gameObject.SetActive(false);
    }
}
