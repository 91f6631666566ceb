/*
 * Shows a shortage prompt for one of four props and, when the player confirms, buys that prop
 * through UIProp. SetPropBuZuPrompt must run before YesCallback: the sprite name it sets is the
 * only record of which prop was chosen, and YesCallback switches on that name.
 */
using UnityEngine;
public class UIPropBuZu : MonoBehaviour {
    private static UIPropBuZu instance;

	public UILabel title;
	public UILabel buyNum;


	public UISprite ico;

    public static UIPropBuZu Instance{
		get{
			return instance;
		}
	}

    void Awake(){
        instance = this;

    }

	void Start () {

	}
	


	void Update () {

	}

	/// <summary>
	/// Index 1 is TieQiao, 2 Cannon, 3 Bomber and 4 XiongBao. Any other value leaves the previous
	/// texts and sprite in place, and the sprite is still resized.
	/// </summary>
	public void SetPropBuZuPrompt(int _propIndex){
        switch (_propIndex) {
            case 1:
                    title.text = "Insufficient number impregnable!";
                    ico.spriteName = "tq";
                    buyNum.text = "9";
                    break;
            case 2:

                    title.text = "Insufficient number of Super shell!";
                    ico.spriteName = "cjdd";
                    buyNum.text = "9";
                    break;
            case 3:
                    title.text = "Insufficient number of Bomber group!";
                ico.spriteName = "hzj";
                buyNum.text = "5";
                    break;
            case 4:
                    title.text = "Insufficient number of Storm mode!";
                ico.spriteName = "kuangbao";
                buyNum.text = "5";
                    break;
        }
		ico.MakePixelPerfect();
	}

	/// <summary>
	/// Hides the prompt before buying, so a diamond shortage inside the UIProp method can open the
	/// shop without this prompt over it.
	/// </summary>
	public void YesCallback(){
        gameObject.SetActive(false);
		switch(ico.spriteName)
		{
		case "hzj":
			UIProp.Instance.OnBomberCallback(gameObject);
			break;
		case "cjdd":
			UIProp.Instance.OnCannonCallback(gameObject);
			break;
		case "tq":
			UIProp.Instance.OnTieQiaoCallback(gameObject);
			break;
		case "kuangbao":
			UIProp.Instance.OnXiongBaoCallback(gameObject);
			break;


		}
	
	}
	
	/// <summary>
	/// Declining resumes game time.
	/// </summary>
	public void NoCallback(){
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}
