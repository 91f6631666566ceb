/*
 * Sets the level's look from the current level number. Below 15 it uses textureA01 on materialA.
 * From 15 to 29 it uses textureB01 and spawns the snow prefab. From 30 up it uses textureC01 and
 * spawns the rain prefab.
 */
using UnityEngine;

public class Scene : MonoBehaviour
{
    public Material materialA;
    public Material materialB;
    public Material materialC;

    public Material materialTank;

    public Texture textureA01;
    public Texture textureA02;
    public Texture textureB01;
    public Texture textureB02;
    public Texture textureC01;

    public Texture textureTank01;
    public Texture textureTank02;
    public Texture textureTank03;

    public GameObject rainWeater;
    public GameObject snowWeater;

	void Start ()
    {
        // For example, level 20 fails the first test, passes the second and gets textureB01 with
        // snow at height 8.8.
        if (Global.Instance.CurCheckedLevel < 15)
        {
            materialA.mainTexture = textureA01 ;
        }
        else if (Global.Instance.CurCheckedLevel < 30)
        {
            materialA.mainTexture = textureB01;
            GameObject go = Instantiate(snowWeater, new Vector3(0, 8.8f, 0), Quaternion.identity) as GameObject;
        }
        else
        {
            materialA.mainTexture = textureC01;
            GameObject go = Instantiate(rainWeater, new Vector3(0, 0.5f, 0), Quaternion.identity) as GameObject;
        }
	}
}
