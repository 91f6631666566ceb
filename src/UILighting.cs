/*
 * Keeps a pool of up to 5 points in Global.Instance.LightingCount that regrows by one every 2
 * minutes, timed from Global.Instance.LastLightingTime stored as a date string. OnEnable credits
 * whole 2-minute spans that passed while the screen was away. Update counts down to nextTime and
 * adds a point when it passes, and UpdateStarShow lights one star per point. ExpendLighting checks
 * the pool, plays bigLighting and starts the stage 2 s later.
 */
using UnityEngine;
using System;

public class UILighting : MonoBehaviour
{
    public GameObject zhedang;
    public UILabel time;
    public GameObject[] stars;
    public GameObject bigLighting;
    private DateTime nowTime; 
    private DateTime nextTime;

    private TimeSpan cd;
    private TimeSpan lastCd;


    void Awake()
    {
    }
    void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }
        nowTime = DateTime.Now;
        // An empty time means no timer has run yet, so it starts now with no points added.
        if (Global.Instance.LastLightingTime == string.Empty)
        {
            Global.Instance.LastLightingTime = nowTime.ToString();
        }
        else
        {
            lastCd = nowTime - DateTime.Parse(Global.Instance.LastLightingTime);

            if (Global.Instance.LightingCount < 5)
            {
                // With count 2 and 5.5 minutes gone, the count gains 2 to reach 4.
                // LastLightingTime moves back 1.5 minutes from now so the partial span still
                // counts, and the next point comes in 0.5 minutes.
                Global.Instance.LightingCount += (int)(lastCd.TotalMinutes / 2);
                // Points past 5 are dropped and the timer restarts from now.
                if (Global.Instance.LightingCount > 5)
                {
                    Global.Instance.LightingCount = 5;
                    Global.Instance.LastLightingTime = nowTime.ToString();
                }
                else
                {
                    Global.Instance.LastLightingTime = nowTime.AddMinutes(-(lastCd.TotalMinutes % 2)).ToString();
                }
            }
        }

        nextTime = DateTime.Parse(Global.Instance.LastLightingTime).AddMinutes(2d);
        UpdateStarShow();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Global.Instance.LightingCount < 5)
        {
            cd = nextTime - DateTime.Now;
            if (cd.TotalSeconds >= 0)
            {
                // Writes the label only when the mm:ss text changes.
                if (time.text != cd.Minutes.ToString("00") + ":" + cd.Seconds.ToString("00"))
                {
                    time.text = cd.Minutes.ToString("00") + ":" + cd.Seconds.ToString("00");
                }
            }
            else
            {
                // The countdown has passed: add one point and start the next 2 minutes where it
                // ended, so a long pause adds a point each frame until it has caught up.
                Global.Instance.LightingCount += 1;
                UpdateStarShow();

                Global.Instance.LastLightingTime = nextTime.ToString();
                nextTime = DateTime.Parse(Global.Instance.LastLightingTime).AddMinutes(2d);
            }
        }

        // UpdateLighting is a one-shot request to redraw the stars; it is cleared here.
        if (Global.Instance.UpdateLighting)
        {
            Global.Instance.UpdateLighting = false;
            UpdateStarShow();
        }
    }

    void UpdateStarShow()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i < Global.Instance.LightingCount)
            {
                stars[i].SetActive(true);
            }
            else
            {
                stars[i].SetActive(false);
            }
        }
        // At 5 or more points the timer label shows the points above 5, such as +2 for 7.
        if (Global.Instance.LightingCount >= 5)
        {
            time.text = "+" + (Global.Instance.LightingCount - 5);
        }
    }

    private void ExpendLighting()
    { 
        if (Global.Instance.LightingCount < 1)
        {
            return;
        }
        // When the checked stage's attempts are used up, at least 2 points are needed instead of
        // 1.
        if (Global.Instance.MaxPassNumber(Global.Instance.CurCheckedLevel) <= Global.Instance.GetCurrentPassNumber(Global.Instance.CurCheckedLevel) && Global.Instance.LightingCount < 2)
        {
            return;
        }
        // An active bigLighting means a start is already under way, so repeat calls do nothing.
        if (!bigLighting.activeSelf)
        {
            if (Global.Instance.LightingCount < 5)
            {
                // Starts the effect on the last lit star, at index LightingCount - 1; at 5 or more
                // points that is the final star.
                bigLighting.transform.position = stars[Global.Instance.LightingCount - 1].transform.position;
            }
            else
            {
                bigLighting.transform.position = stars[stars.Length-1].transform.position;
            }
            bigLighting.transform.position = new Vector3(bigLighting.transform.position.x, bigLighting.transform.position.y, -1);

            NGUITools.SetActive(bigLighting, true);

            // Spending from a full bar restarts the regen timer from now.
            if (Global.Instance.LightingCount == 5)
            {
                Global.Instance.LastLightingTime = DateTime.Now.ToString();
                nextTime = DateTime.Parse(Global.Instance.LastLightingTime).AddMinutes(2d);
            }
            UpdateStarShow();

            zhedang.SetActive(true);
            // zhedang stays up for 2 s, until StartGame hides it and calls
            // UIManager.Instance.OnPropStartCallback.
            Invoke("StartGame", 2);
        }
    }	
    private void StartGame()
    {
        zhedang.SetActive(false);
        UIManager.Instance.OnPropStartCallback();
    }
	
	
}
