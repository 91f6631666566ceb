/*
 * Animates a loading label through four states with zero to three trailing dots. It advances one
 * state on every frame whose frameCount is a multiple of 20, which is about three times a second
 * at 60 fps.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
    public UILabel loadLabel;

    private int cout;
  

    void OnEnable()
    {
        // Restarts the cycle so the label shows one dot as soon as it is enabled.
        cout = 0;
        Cut();

    }

    void Update()
    {
        if (Time.frameCount % 20 == 0)
        {
            Cut();
        }
    }
    
    void Cut()
    {
        switch (cout)
        {
            case 0:
                loadLabel.text = "Loading.";
                cout = 1;
                break;
            case 1:
                loadLabel.text = "Loading..";
                cout = 2;
                break;
            case 2:
                loadLabel.text = "Loading...";
                cout = 3;
                break;
            case 3:
                loadLabel.text = "Loading";
                cout = 0;
                break;
            default:
                break;
        }
    }
}
