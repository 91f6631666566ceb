using UnityEngine;

public class UITankShow : MonoBehaviour
{
    public float mySpeed = 10f;
    void OnEnable()
    {
        
    }
    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Turns mySpeed degrees per second around up. Scaling by deltaTime keeps the rate
        // independent of frame rate.
        transform.Rotate(Vector3.up * mySpeed * Time.deltaTime);
	}
}
