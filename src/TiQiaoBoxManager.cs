/*
 * Collects every object tagged Rampart once at start so the TieQiao box state can be set or
 * queried for all of them. Each tagged object must carry a PropTieQiao component.
 */
using UnityEngine;

public class TiQiaoBoxManager : MonoBehaviour {
    private static TiQiaoBoxManager instance = null;
    public static TiQiaoBoxManager Instance
    {
        get
        {
            return instance;
        }
    }

    private GameObject[] tieqiaoboxs;
	void Start ()
    {
        // The instance is assigned in Start rather than Awake, so Instance is null until this
        // component's first frame.
        instance = this;
        // Objects tagged Rampart after this point are not included.
        tieqiaoboxs = GameObject.FindGameObjectsWithTag("Rampart");
	}
	
	
	void Update ()
    {
	
	}

    public void OpenGlobalTieQiao()
    {
        for (int i = 0; i < tieqiaoboxs.Length; i++)
        {
            tieqiaoboxs[i].GetComponent<PropTieQiao>().GlobalTieQiao();
        }
    }

    /// <summary>
    /// Returns true only if every cached box has an active tieBox. An empty set of boxes also
    /// returns true.
    /// </summary>
    public bool IsGlobalTieQiao()
    {
        for (int i = 0; i < tieqiaoboxs.Length; i++)
        {
            if (!tieqiaoboxs[i].GetComponent<PropTieQiao>().tieBox.activeSelf)
            {
                return false;
            }
        }
        return true;
    }
}
