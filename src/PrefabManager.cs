using UnityEngine;

/// <summary>
/// The prefabs that the game instantiates at run time.
/// </summary>
public class PrefabManager : MonoBehaviour
{
	private static PrefabManager instance;
	public static PrefabManager Instance {
		get { return instance; }
	}

	public AudioClip audioUpgrade;
	/// <summary>
	/// The battlefield of each stage, indexed by Global.CurCheckedLevel (45).
	/// </summary>
	public GameObject[] battlefields = new GameObject[45];
	public GameObject boss02;
	public GameObject boss04;
	public GameObject cameCamera;
	public GameObject effectUpgrade;
	public GameObject FeatureGameObject;
	public GameObject feiji;
	public GameObject fireEffect;
	public GameObject fireEffectForIce;
	public GameObject heji;
	public GameObject huanying;
	public GameObject huixiong;
	public GameObject starEffect;
	public GameObject tianqi;
	public GameObject warning;
	public GameObject xiongMao;

	void Awake() {
		instance = this;
	}
}
