/*
 * Plays a two-phase effect each time the object is enabled. It first grows from scale 1 until the
 * x scale passes 2, then travels toward the target's x and y. When it is within one frame's step
 * of the target, it deactivates itself and spawns the star prefab at its position.
 */
using UnityEngine;

public class LightingMove : MonoBehaviour 
{
    public Transform targetPoint;

    public GameObject star;
    
    private Transform myTransform;

    private Vector3 direction = Vector3.zero;

    private bool move;
    
    private float speed = 1.5f;

    private float scaleSpeed = 4f;
    
    void Awake()
    {
        myTransform = transform;
    }
    
    void OnEnable()
    {
        // The offset is not normalized and the target is flattened to this object's z. At speed
        // 1.5 the whole offset is therefore covered in about 0.67 s, whatever the distance.
        direction = new Vector3(targetPoint.position.x, targetPoint.position.y, myTransform.position.z) - myTransform.position;
        myTransform.localScale = new Vector3(1f, 1f, 1f);
        move = false;
    }
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
        if (move)
        {
            myTransform.Translate(direction * speed * Time.deltaTime);

            // The arrival threshold is one frame's step, speed * deltaTime, so the check matches
            // the per-frame movement size.
            if (Vector3.Distance(myTransform.position, new Vector3(targetPoint.position.x, targetPoint.position.y, myTransform.position.z)) < speed * Time.deltaTime)
            {
                NGUITools.SetActive(gameObject, false);
                Instantiate(star, myTransform.position, Quaternion.identity);
            }
        }

        // Scale grows by 4 per second on each axis, so going from 1 to just past 2 takes about
        // 0.25 s before movement starts.
        if (myTransform.localScale.x <= 2.0f)
        {
            myTransform.localScale += new Vector3(scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
        }
        else
        {
            if (!move)
            {
                move = true;
            }
        }
	}
}
