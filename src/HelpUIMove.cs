/*
 * Runs a five-page help screen that slides sideways. A page index from 0 to 4 picks which of five
 * dot sprites is highlighted and sets a target x offset for this panel. NGUI drag and press
 * events, plus the OnLeft and OnRight handlers, step the index by one within those bounds. Every
 * step calls PointReset to refresh the dots. Update then eases the panel's local position toward
 * the target a little each frame, so input only moves the target and the motion follows over the
 * next frames.
 */
using UnityEngine;

public class HelpUIMove : MonoBehaviour 
{
    public UISprite point01;
    public UISprite point02;
    public UISprite point03;
    public UISprite point04;
    public UISprite point05;

    /// <summary>
    /// Local position the panel eases toward. It starts at the origin and shifts 1000 units in x
    /// per page step, so page n sits at x = -1000 * n from the start (page 3 gives -3000).
    /// </summary>
    private Vector3 targetPoint = Vector3.zero;

    /// <summary>
    /// Latch that allows one page step per press. OnDrag sets it after the first drag event, and
    /// OnPress clears it.
    /// </summary>
    private bool isTouch;

    private Transform myTransform;

    /// <summary>
    /// Current page index, kept in the range 0..4 by LeftMove and RightMove. It is not reset in
    /// OnEnable, so re-enabling the panel keeps the last page and its offset.
    /// </summary>
    private int curLevelAltas;
	
    void Awake()
    {
        myTransform = transform;
    }
    
    void OnEnable()
    {
        // Leaves the dots unchanged while the Global singleton does not exist yet.
        if (Global.Instance == null)
        {
            return;
        }

        PointReset();
        switch (curLevelAltas)
        {
            case 0:
                point01.spriteName = "choose_2";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_1";
                break;
            case 1:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_2";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_1";
                break;
            case 2:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_2";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_1";
                break;
            case 3:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_2";
                point05.spriteName = "choose_1";
                break;
            case 4:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_2";
                break;
            default:
                break;
        }
    }
	
	void Start () 
    {
	
	}

    /// <summary>
    /// Only the first drag event after a press is acted on. A rightward delta above 0.5 goes back a
    /// page, a leftward delta below -0.5 goes forward. A first event between -0.5 and 0.5 still
    /// sets the latch and uses up that gesture without moving.
    /// </summary>
    void OnDrag(Vector2 _delta)
    {
        if (!isTouch)
        {
            if (_delta.x > 0.5f)
            {
                if (curLevelAltas != 0)
                {
                    LeftMove();
                }
            }
            else if (_delta.x < -0.5f)
            {
                RightMove();
            }
            isTouch = true;
        }
    }

    /// <summary>
    /// NGUI calls this on both press and release, so either one clears the latch for the next drag.
    /// </summary>
    void OnPress(bool pressed)
    {
        isTouch = false;
    }

	void Update () 
    {
        // Easing stops inside 1 unit of the target. Each frame closes a 5 * deltaTime share of the
        // remaining gap: at 60 fps that is about 8%, so the first frame of a 1000-unit step moves
        // about 83 units.
        if (Vector3.Distance(myTransform.localPosition, targetPoint) > 1.0f)
        {
            myTransform.localPosition = Vector3.Lerp(myTransform.localPosition, targetPoint, 5 * Time.deltaTime);
        }
	}

    /// <summary>
    /// Button-style entry point that takes the same bounded step as a rightward drag.
    /// </summary>
    void OnLeft()
    {
        LeftMove();
    }

    void OnRight()
    {
        RightMove();
    }

    void RightMove()
    {
        // Index 4 is the last page, so stepping past it is ignored.
        if (curLevelAltas != 4)
        {
            curLevelAltas++;
            targetPoint = new Vector3(targetPoint.x - 1000, targetPoint.y, targetPoint.z);
            PointReset();
        }
    }

    void LeftMove()
    {
        if (curLevelAltas != 0)
        {
            curLevelAltas--;
            targetPoint = new Vector3(targetPoint.x + 1000, targetPoint.y, targetPoint.z);
            PointReset();
        }
    }

    /// <summary>
    /// Sets the dot at the current index to choose_2 and the other four to choose_1. Any index
    /// outside 0..4 leaves all five sprites as they were.
    /// </summary>
    void PointReset()
    {
        switch (curLevelAltas)
        {
            case 0:
                point01.spriteName = "choose_2";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_1";
                break;
            case 1:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_2";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_1";
                break;
            case 2:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_2";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_1";
                break;
            case 3:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_2";
                point05.spriteName = "choose_1";
                break;
            case 4:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                point05.spriteName = "choose_2";
                break;
            default:
                break;
        }
    }
}
