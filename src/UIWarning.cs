/*
 * Shows a pre-boss warning: on enable it pauses the game and slides two marks toward each other
 * from their start points. When either mark reaches its target on x, both snap into place, the
 * warning clip plays, and the warning object blinks every hideCd seconds. Hide, scheduled for the
 * clip's length, then closes the panel, sets Global.BossAppear and unpauses the game.
 */
using UnityEngine;

public class UIWarning : MonoBehaviour {

    public AudioClip warnClip;
    public GameObject warning;
    public float moveSpeed = 2.0f;
    public float hideCd = 0.5f;
    public Transform leftMark;
    public Transform rightMark;
    public Transform leftMarkTargetPoint;
    public Transform rightMarkTargetPoint;
    public Transform leftMarkStartPoint;
    public Transform rightMarkStartPoint;

    public bool move;
    public bool hide;
    private float hideTimer;

    private void OnEnable()
    {
        leftMark.position = leftMarkStartPoint.position;
        rightMark.position = rightMarkStartPoint.position;
        Global.Instance.GamePause = true;

        move = true;
        hide = false;
    }

	void Start () 
    {

	}

	void Update () {

        if (move)
        {
            leftMark.Translate(Vector3.right * moveSpeed * Time.deltaTime);
            rightMark.Translate(Vector3.left * moveSpeed * Time.deltaTime);

            // Only x is compared, and either mark arriving ends the slide for both.
            if (leftMark.position.x >= leftMarkTargetPoint.position.x ||
                rightMark.position.x <= rightMarkTargetPoint.position.x)
            {
                leftMark.position = leftMarkTargetPoint.position;
                rightMark.position = rightMarkTargetPoint.position;
                move = false;
                hide = true;
                AudioManager.Instance.Play(warnClip, this.transform, false).Play();
                // Closing follows the clip length, not hideCd; with hideCd 0.5 and a 2 s clip, the
                // warning toggles about four times.
                Invoke("Hide", warnClip.length);
            }
        }

        if (hide)
        {
            hideTimer += Time.deltaTime;
            if (hideTimer >= hideCd)
            {
                hideTimer = 0.0f;
                if (warning.activeSelf)
                {
                    NGUITools.SetActive(warning, false);
                }
                else
                {
                    NGUITools.SetActive(warning, true);
                }
            }
        }
	}

    private void Hide()
    {
        NGUITools.SetActive(this.gameObject, false);
        Global.Instance.BossAppear = true;
        Global.Instance.GamePause = false;
    }
}
