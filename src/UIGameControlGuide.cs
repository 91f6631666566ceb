/*
 * Step-by-step control tutorial overlay. OnEnable shows the first step, movement, with its sprites
 * raised to depth 100 and above. Each OnClickCallback advances a counter, hides the current step,
 * drops its sprites to depth 11 and up and raises the next step's sprites. The sixth click resumes
 * the game, hides the guide through UIGame.Instance.guideForControl and marks Guide_Control done.
 */
using UnityEngine;

public class UIGameControlGuide : MonoBehaviour {
    public GameObject moveGuide;
    public GameObject fireButtonGuide;
    public GameObject hpGuide;
    public GameObject goldGuide;
    public GameObject npcGuide;
    public GameObject timeGuide;

    public UISprite move01;
    public UISprite move02;
    public UISprite move03;
    public UISprite move04;
    public UISprite fire01;
    public UISprite fire02;
    public UISprite fire03;
    public UISprite hp01;
    public UISprite hp02;
    public UISprite gold01;
    public UILabel gold02;
    public UISprite npc01;
    public UILabel npc02;
    public UISprite time01;
    public UILabel time02;

    /// <summary>
    /// Counts clicks across the guide; OnEnable does not reset it, and clicks after the sixth match
    /// no branch.
    /// </summary>
    private int bucout = 0;

    private void OnEnable() {
        // Returns early if the move step isn't assigned.
        if (!moveGuide) {
            return;
        }
        moveGuide.SetActive(true);
        move01.depth = 100;
        move02.depth = 101;
        move03.depth = 102;
        move04.depth = 103;

        fireButtonGuide.SetActive(false);
        hpGuide.SetActive(false);
        goldGuide.SetActive(false);
        npcGuide.SetActive(false);
        timeGuide.SetActive(false);
    }

	void Start () {
	
	}

	void Update () {
	
	}

    /// <summary>
    /// Steps in order: click 1 shows the fire button, 2 health, 3 gold, 4 enemy count, 5 timer, and
    /// 6 finishes the guide.
    /// </summary>
    private void OnClickCallback() {
        bucout++;
        if (bucout == 1) {
            fireButtonGuide.SetActive(true);
            moveGuide.SetActive(false);
            move01.depth = 11;
            move02.depth = 12;
            move03.depth = 13;
            move04.depth = 14;

            fire01.depth = 100;
            fire02.depth = 101;
            fire03.depth = 102;
        }
        else if (bucout == 2) {
            hpGuide.SetActive(true);
            fireButtonGuide.SetActive(false);
            fire01.depth = 11;
            fire02.depth = 12;
            fire03.depth = 13;

            hp01.depth = 100;
            hp02.depth = 101;
        }
        else if (bucout == 3) {
            goldGuide.SetActive(true);
            hpGuide.SetActive(false);
            hp01.depth = 11;
            hp02.depth = 12;

            gold01.depth = 100;
            gold02.depth = 101;
        }
        else if (bucout == 4) {
            npcGuide.SetActive(true);
            goldGuide.SetActive(false);
            gold01.depth = 11;
            gold02.depth = 12;

            npc01.depth = 100;
            npc02.depth = 101;
        }
        else if (bucout == 5) {
            timeGuide.SetActive(true);
            npcGuide.SetActive(false);
            npc01.depth = 11;
            npc02.depth = 12;

            time01.depth = 100;
            time02.depth = 101;
        }
        else if (bucout == 6) {
            // Sets GameingA and clears GamePause so play continues.
            Global.Instance.GameingA = true;
            Global.Instance.GamePause = false;

            UIGame.Instance.guideForControl.SetActive(false);
            Global.Instance.Guide_Control = true;

            time01.depth = 11;
            time02.depth = 12;
        }

    }

    /// <summary>
    /// Only logs a fixed marker string.
    /// </summary>
    private void OnClick() {
        print("xxxxxxxxxxxxxx");
    }
}
