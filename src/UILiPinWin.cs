/*
 * Fills a reward popup. SetShow hides every slot, then places diamonds, gold and _light, in that
 * order, each in the first hidden slot if its amount is nonzero. SetShow(0, 200, 3) puts gold 200
 * in slot 0 and 3 light in slot 1. If there are fewer slots than nonzero amounts, the later
 * amounts are not shown. nums is indexed like Icos, so it needs at least as many entries.
 */
using UnityEngine;

public class UILiPinWin : MonoBehaviour
{
    public UISprite[] Icos;
    public UILabel[] nums;

    private static UILiPinWin instance;

    public static UILiPinWin Instance
    {
        get { return instance; }
    }
    private void Awake()
    {
        instance = this;
    }

    public void SetShow(int _dim,int _gold,int _light)
    {
        // Clearing first lets activeSelf mark the free slots in the loops below.
        for(int i = 0 ; i < Icos.Length; i ++)
        {
            Icos[i].gameObject.SetActive(false);
            nums[i].gameObject.SetActive(false);
        }
        // Any nonzero amount is shown, negatives included.
        if(_dim != 0)
        {
            for(int i = 0 ; i < Icos.Length;i ++)
            {
                if(Icos[i].gameObject.activeSelf == false)
                {
                    Icos[i].spriteName = "diamond_small";
                    Icos[i].MakePixelPerfect();
                    nums[i].text = "Congratulations, you get       x" + _dim;
                    Icos[i].gameObject.SetActive(true);
                    nums[i].gameObject.SetActive(true);
                    break;
                }
            }
        }
        if (_gold != 0)
        {
            for (int i = 0; i < Icos.Length; i++)
            {
                if (Icos[i].gameObject.activeSelf == false)
                {
                    Icos[i].spriteName = "gold_small";
                    Icos[i].MakePixelPerfect();
                    nums[i].text = "Congratulations, you get       x" + _gold;
                    Icos[i].gameObject.SetActive(true);
                    nums[i].gameObject.SetActive(true);
                    break;
                }
            }
        }
        if (_light != 0)
        {
            for (int i = 0; i < Icos.Length; i++)
            {
                if (Icos[i].gameObject.activeSelf == false)
                {
                    Icos[i].spriteName = "light_small_1";
                    Icos[i].MakePixelPerfect();
                    nums[i].text = "Congratulations, you get       x" + _light;
                    Icos[i].gameObject.SetActive(true);
                    nums[i].gameObject.SetActive(true);
                    break;
                }
            }
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
