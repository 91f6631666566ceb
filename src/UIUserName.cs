/*
 * Takes the nickname typed in. On confirm, if the input is neither empty nor "nickname", it stores
 * the value in Global.UserName after DES encryption and Encoders.IsTurn, closes itself and
 * refreshes the rank list.
 */
using UnityEngine;

public class UIUserName : MonoBehaviour
{
    public UIList rankList;
    public UIInput userName;
    
    // Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnYesCallback()
    {

        if (userName.value != string.Empty && userName.value != "nickname")
        {
            print(userName.value);
			Global.Instance.UserName = Encoders.IsTurn(Encoders.EncryptDES(userName.value, "YOUR_KEY"));
            this.gameObject.SetActive(false);
            rankList.UpdateListRank();
        }
    }

	

	
}
