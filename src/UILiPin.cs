using UnityEngine;

public class UILiPin : MonoBehaviour
{
    public UIInput lipinma;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnYesCallback()
    {
        // An empty code does nothing and keeps the panel open. Otherwise the panel closes before
        // the code is sent.
        if(lipinma.value != string.Empty)
        {
            gameObject.SetActive(false);
            NetworkConnections.Instance.SetLiPinMa(lipinma.value); 
        }
    }
}
