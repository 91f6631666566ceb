/*
 * Makes the start-up requests to a remote config service and handles gift-code redemption. Each
 * request posts a sign field: the MD5 of the request URL with a key appended. The Start coroutine
 * fetches the server timestamp and compares it with the stored last login day to decide on
 * ShowLogin. It then shows the cover screen and launches the notice and pay-model requests in
 * parallel. Their JSON replies update Global, the notice label and the Android pay model.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;

public class NetworkConnections : MonoBehaviour
{
    //服务器URL
    private string urlServer = "http://203.0.113.10/Clump/index.php/serviceconf/getModelConf/";
    //应用Id
    private string idApplication = "YOUR_APP_ID/";
    //读取登录模块名
    private string moduleNameDailyLogIn = "DailyLogIn";
    //获取公告模块名
    private const string moduleNameNotice = "GG";
    //获取支付模块名
    private const string moduleNamePayModel = "PayModel";

    //URL
    private string url = string.Empty;
    //礼品码图标
    public UISprite liPinIco;
    //礼品马提示信息
    public UILabel liPinNum;

    public GameObject promptGUI;
    public GameObject loginGUI;
    public GameObject coverGUI;
    public GameObject bgGUI;
    public GameObject logoGUI;

    /// <summary>
    /// Server time from the last successful Start request, shared with the static UpdateLoginTime.
    /// It holds the DateTime default until that request succeeds.
    /// </summary>
    private static DateTime curDateTime;
    private int lastYear;
    private int lastMonth;
    private int lastday;

    /// <summary>
    /// Set to true when the server date differs from the stored login date or none is stored.
    /// Nothing in this class sets it back to false.
    /// </summary>
    public static bool ShowLogin;

    ///单例
    private static NetworkConnections instance = null;
    /// <summary>
    /// Singleton access. The instance is assigned in Awake, so it is null before this component has
    /// awoken.
    /// </summary>
    public static NetworkConnections Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Starts the Start coroutine by its string name and hides the prompt panel.
    /// </summary>
    void OnStart()
    {
        StartCoroutine("Start");
        promptGUI.SetActive(false);
    }

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. The logo stays visible until the login
    /// request finishes.
    /// </summary>
    IEnumerator Start()
    {
        if (Global.Instance && Global.Instance.Music)
			AudioManager.Instance.PlayBG(AudioManager.Instance.clipBgMenu);

        NGUITools.SetActive(logoGUI, true);

        //WWWForm
        WWWForm form = new WWWForm();
        //待签名的数据必须为URI+data
        url = urlServer + idApplication + moduleNameDailyLogIn;
        //sign = Md5(URI+Data+SecretKey)
        form.AddField("sign", Encoders.Md5Sum(url + "YOUR_SECRET_KEY"));

        //获取WWW
        WWW www = new WWW(url, form);
        yield return www;

        NGUITools.SetActive(logoGUI, false);
        NGUITools.SetActive(bgGUI, true);

        // On a network error the cover is shown, but ShowLogin and the follow-up requests are
        // skipped.
        if (www.error != null)
        {
            NGUITools.SetActive(coverGUI, true);
        }
        else
        {
            //解析返回的数据
            //返回值是一个基于对象或数组的JsonData
            JsonData jd = JsonMapper.ToObject(www.text);

            //将时间戳转化为DataTime
            curDateTime = GetDate(long.Parse(jd["timestamp"].ToString()));
            // An empty stored time means no earlier login was recorded, which counts as a new day.
            if (Global.Instance.LastLoginTime == string.Empty)
            {

                ShowLogin = true;
                NGUITools.SetActive(coverGUI, true);
            }
            else
            {
                // Parses the string written by UpdateLoginTime with ToString, so both sides use
                // the current culture's date format.
                lastYear = DateTime.Parse(Global.Instance.LastLoginTime).Year;
                lastMonth = DateTime.Parse(Global.Instance.LastLoginTime).Month;
                lastday = DateTime.Parse(Global.Instance.LastLoginTime).Day;
                // Compares calendar dates only: a last login at 23:59 and a server time of 00:01
                // the next day differ in Day and set ShowLogin.
                if (curDateTime.Year != lastYear ||
                   curDateTime.Month != lastMonth ||
                   curDateTime.Day != lastday)
                {
                    ShowLogin = true;
                    NGUITools.SetActive(coverGUI, true);
                }
                else
                {
                    NGUITools.SetActive(coverGUI, true);
                }
            }
			Global.Instance.TongGuanTimesRefresh(curDateTime);

            // Both coroutines write the shared url field, but each builds and uses it before its
            // first yield, so the two runs do not mix up URLs.
            StartCoroutine("GetNotice");
            //通知支付方式
            StartCoroutine("GetPayModel");

            
        }
        
    }

    IEnumerator GetNotice()
    {
        //WWWForm
        WWWForm form = new WWWForm();
        //待签名的数据必须为URI+data
        url = urlServer + idApplication + moduleNameNotice;
        //sign = Md5(URI+Data+SecretKey)
        form.AddField("sign", Encoders.Md5Sum(url + "YOUR_SECRET_KEY"));

        //获取WWW
        WWW www = new WWW(url, form);
        yield return www;

        if (www.error != null)
        {
            
        }
        else
        {
            //解析返回的数据
            //返回值是一个基于对象或数组的JsonData
            JsonData jd = JsonMapper.ToObject(www.text);
            // Appends every data entry's ggValue to Global.Notice without clearing it first, so
            // repeated calls accumulate text.
            for (int i = 0; i < jd["data"].Count; i++)
            {
                Global.Instance.Notice += jd["data"][i]["ggValue"];
            }
            NoticeRoll.instance.GGLabel.text = Global.Instance.Notice;
        }

    }

    IEnumerator GetPayModel()
    {
        //WWWForm
        WWWForm form = new WWWForm();
        //待签名的数据必须为URI+data
        url = urlServer + idApplication + moduleNamePayModel;
        //sign = Md5(URI+Data+SecretKey)
        form.AddField("sign", Encoders.Md5Sum(url + "YOUR_SECRET_KEY"));

        //获取WWW
        WWW www = new WWW(url, form);
        yield return www;

        if (www.error != null)
        {

        }
        else
        {
            print(www.text);
            JsonData jd = JsonMapper.ToObject(www.text);
            // Only the first element of data is read, and its PayModel field must parse as an int.
            int temp = int.Parse(jd["data"][0][moduleNamePayModel].ToString());
            Android.Instance.SetPayModel(temp);
        }
    }



    /// <summary>
    /// Public entry point for redeeming a gift code. The code is placed in the request URL twice,
    /// after the application id and as the last segment.
    /// </summary>
    public void SetLiPinMa(string _id)
    {
        StartCoroutine(LiPinMa(_id));
    }

    //礼品码
    IEnumerator LiPinMa(string _id)
    {
        //WWWForm
        WWWForm form = new WWWForm();
        //待签名的数据必须为URI+data
        url = "http://203.0.113.10/Clump/index.php/servicecode/takeGift/" + idApplication + _id + "/" + _id;
        //sign = Md5(URI+Data+SecretKey)
        form.AddField("sign", Encoders.Md5Sum(url + "YOUR_SECRET_KEY"));

        //获取WWW
        WWW www = new WWW(url, form);
        yield return www;

        // Network failures show the same liPinOver panel as a rejected code.
        if (www.error != null)
        {
            print(www.error);
            UIManager.Instance.liPinOver.SetActive(true);

        }
        else
        {
            print(www.text);
            JsonData jd = JsonMapper.ToObject(www.text);
            print("ret" + jd["ret"]);
            // Only a ret of exactly "1000" grants rewards. Each of gold, diamond and Lightning
            // must be present and parse as an int.
            if (jd["ret"].ToString() == "1000")
            { 
                Global.Instance.GoldCount += int.Parse(jd["data"]["gold"].ToString());
                Global.Instance.DiamondCount += int.Parse(jd["data"]["diamond"].ToString());
                Global.Instance.LightingCount += int.Parse(jd["data"]["Lightning"].ToString());
                UIManager.Instance.liPinWin.SetActive(true);
                UILiPinWin.Instance.SetShow(int.Parse(jd["data"]["diamond"].ToString()), int.Parse(jd["data"]["gold"].ToString()), int.Parse(jd["data"]["Lightning"].ToString()));
            }
            else
            {
                UIManager.Instance.liPinOver.SetActive(true);
            }
        }

    }

    /// <summary>
    /// 从格林时间转到系统指定时间，即将时间戳转化为DataTime
    /// </summary>
    /// <param name="seconds">秒数</param>
    /// <returns></returns>
    public static DateTime GetDate(long seconds)
    {
        //格林时间
        DateTime dtStart = new DateTime(1970, 1, 1);
        //从格林时间 转到系统指定时间
        DateTime dtCurrent = dtStart.AddSeconds(seconds).ToLocalTime();
        // The 1970 start date has Unspecified kind, which ToLocalTime treats as UTC. For example,
        // 86400 becomes midnight on 2 Jan 1970 UTC, shifted to the device's time zone.
        return dtCurrent;
    }

    /// <summary>
    /// 更新本地登录时间
    /// </summary>
    public static void UpdateLoginTime()
    {
        // Stores the server time last fetched by Start, not the device clock.
        Global.Instance.LastLoginTime = curDateTime.ToString();
    }

    /// <summary>
    /// Hides the background and shows the login and prompt panels.
    /// </summary>
    public void Logined(string _str)
    {
        NGUITools.SetActive(bgGUI, false);
        NGUITools.SetActive(loginGUI, true);
        NGUITools.SetActive(promptGUI, true);
    }

}
