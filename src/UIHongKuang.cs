/*
 * Bounces widget.alpha between 0 and 1 at speed per second and hides the object 3 s after each
 * enable.
 */
using UnityEngine;

public class UIHongKuang : MonoBehaviour {
    public UIWidget widget;
    public float speed = 10f;
	void OnEnable(){
        // Drops any earlier pending hide, so each enable restarts the 3 s.
        CancelInvoke();
        Invoke("HideSelf",3f);
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        widget.alpha -= speed * Time.deltaTime;
        if(widget.alpha <= 0){
            speed = -Mathf.Abs(speed);
        }else if(widget.alpha >= 1){
            speed = Mathf.Abs(speed);
        }
	}
    void HideSelf(){
        gameObject.SetActive(false);
    }
}
