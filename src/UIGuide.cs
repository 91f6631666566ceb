/*
 * Holds the guide arrow objects that other screens toggle and exposes this component as Instance,
 * which is set in Start and stays null until then.
 */
using UnityEngine;

public class UIGuide : MonoBehaviour {

    private static UIGuide instance;
    public GameObject jiantouForSelectStart;
    public GameObject jiantouForSelectUp;
    public GameObject jiantouForTankUp;
    public GameObject jiantouForRevive;
    public GameObject jiantouForCiBaoTa;
    public GameObject jiantouForCiBaoTaBuy;
    public GameObject jiantouForProp;
    
    public static UIGuide Instance
    {
        get { return instance; }
    }
	// Use this for initialization
	void Start () {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
