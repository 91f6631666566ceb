using UnityEngine;

public class UIGoldBuZu : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Forwards to the shop's first buy button handler, passing this panel as the sender.
    /// </summary>
    private void OnBuyCallback()
    {
        UIShop.Instance.Button00Callback(gameObject); 
    }
}
