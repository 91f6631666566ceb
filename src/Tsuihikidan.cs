/*
 * Flies a projectile toward a target Transform, turning to face it every frame. It switches itself
 * off on the map border, on an Npc, or once the target is gone. SetTarget and InitData supply the
 * target, speed and damage.
 */
using UnityEngine;

public class Tsuihikidan : MonoBehaviour {
	private bool move = false;
	private Transform myTransform;
	private Transform target;
	private int atk;
	private float mySpeed = 20f;
	public float Speed{
		get{
			return mySpeed;
		}
		set{
			mySpeed = value;
		}
	}
	
	public int ATK{
		get{
			return atk;
		}
		set{
			atk = value;
		}
	}
	
	void OnAwake(){
		myTransform = transform;
	}
	
	void OnEnable(){
		if(myTransform == null)
			myTransform = transform;
		// Motion starts again each time the object is enabled.
		move = true;
	}
	
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider _other) {
		if (_other.CompareTag("MapBorder")){
			gameObject.SetActive(false);
		}
		if (_other.CompareTag("Npc")){
			gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
		if (move){
			if (target != null){
				// Facing the target every frame curves the path toward a moving target.
				myTransform.LookAt(target.position);
			}else{
				// A destroyed target ends the projectile, though the Translate below still runs
				// this frame.
				gameObject.SetActive(false);
			}
			myTransform.Translate(Vector3.forward * Speed * Time.deltaTime);
		}
	}
	public void SetTarget(Transform _target){
		target = _target;
	}
	public void InitData(float _speed, int _atk){
		Speed = _speed;		ATK = _atk;
	}
}
