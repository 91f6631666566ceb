/*
 * Slides two logo objects in from off-screen local x positions of -600 and 1560. They move to the
 * world positions of the left and right anchor transforms over 2 seconds with a bounce ease.
 */
using UnityEngine;

public class LogoUI : MonoBehaviour
{
    public GameObject logoImage;
    public GameObject logoDorreLia;

    public Transform logoPointLeft;
    public Transform logoPointRight;

	void Start ()
    {
        // Loading of the Main scene is queued for 0.1 s after Start.
        Invoke("Load", 0.1f);
        logoImage.transform.localPosition = new Vector3(-600, 0, 0);
        iTween.MoveTo(logoImage, iTween.Hash("position", logoPointLeft.position, "time", 2, "easeType", iTween.EaseType.easeOutBounce));
        logoDorreLia.transform.localPosition = new Vector3(1560, 0, 0);
        iTween.MoveTo(logoDorreLia, iTween.Hash("position", logoPointRight.position, "time", 2, "easeType", iTween.EaseType.easeOutBounce));
    }

    void Load()
    {
        Application.LoadLevel("Main");
    }
}
