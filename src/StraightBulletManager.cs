/*
 * Keeps two pools of Straight_Bullet objects for one shooter, picked by a kind of 0 or 1, and
 * fires one idle bullet per call. InitBullet fills a pool with inactive, tagged copies.
 * LaunchBullet finds the first inactive object in the chosen pool, moves it to the stored launch
 * point or a given one, activates it and reports whether anything fired. OnDestroy removes both
 * pools.
 */
using UnityEngine;
using System.Collections.Generic;

public class StraightBulletManager : MonoBehaviour {

    private Transform bulletPoint;
    private List<GameObject> bulletLib = new List<GameObject>();
    private List<GameObject> bulletLib01 = new List<GameObject>();

	void Start () {
	
	}

	void Update () {
	}

    void OnDestroy()
    {
        for (int i = 0; i < bulletLib.Count; i++)
        {
            Destroy(bulletLib[i]);
        }
        bulletLib.Clear();

        for (int j = 0; j < bulletLib01.Count; j++)
        {
            Destroy(bulletLib01[j]);
        }
        bulletLib01.Clear();
    }

    public void InitBullet(GameObject _bullet, Transform _lauchPoint, int _cap, float _missleVelocity, float _atk, EnumData.bulletDisplay _display, string _tag, int _kind)
    {
        // Every call overwrites the shared launch point, so after filling both pools the last
        // call's point is the default for both.
        bulletPoint = _lauchPoint;
        for (int i = 0; i < _cap; i++)
        {
            GameObject bullet = (GameObject)Instantiate(_bullet, Vector3.zero, Quaternion.identity);
            bullet.tag = _tag;
            bullet.GetComponent<Straight_Bullet>().InitData(_missleVelocity, _atk, _display);
            bullet.SetActive(false);
            // Any _kind other than 0 or 1 leaves the new bullet in neither list, so no
            // LaunchBullet call can ever fire it.
            if (_kind == 0)
            {
                bulletLib.Add(bullet);
            }
            else if(_kind == 1)
            {
                bulletLib01.Add(bullet);
            }
        }
    }

    /// <summary>
    /// 发射子弹函数
    /// 
    /// kind：根据有几批安装点画不同的子弹，画几批子弹
    /// </summary>
    public bool LaunchBullet(int _kind)
    {
        // Returns false when the chosen pool has no inactive bullet or _kind is neither 0 nor 1;
        // for example, with 5 bullets all active, the call fires nothing and returns false.
        bool _back = false;
        if (_kind == 0)
        {
            for (int i = 0; i < bulletLib.Count; i++)
            {
                if (!bulletLib[i].activeSelf)
                {
                    bulletLib[i].transform.position = bulletPoint.position;
                    bulletLib[i].transform.rotation = bulletPoint.rotation;
                    bulletLib[i].SetActive(true);
                    _back = true;
                    break;
                }
            }
        }
        else if(_kind == 1)
        {
            for (int j = 0; j < bulletLib01.Count; j++)
            {
                if (!bulletLib01[j].activeSelf)
                {
                    bulletLib01[j].transform.position = bulletPoint.position;
                    bulletLib01[j].transform.rotation = bulletPoint.rotation;
                    bulletLib01[j].SetActive(true);
                    _back = true;
                    break;
                }
            }
        }
        return _back;
    }

    /// <summary>
    /// Works like the overload above but takes position and rotation from _point, letting one pool
    /// fire from several mounts.
    /// </summary>
    public bool LaunchBullet(Transform _point, int _kind)
    {
        bool _back = false;
        if (_kind == 0)
        {
            for (int i = 0; i < bulletLib.Count; i++)
            {
                if (!bulletLib[i].activeSelf)
                {
                    bulletLib[i].transform.position = _point.position;
                    bulletLib[i].transform.rotation = _point.rotation;
                    bulletLib[i].SetActive(true);
                    _back = true;
                    break;
                }
            }
        }
        else if (_kind == 1)
        {
            for (int j = 0; j < bulletLib01.Count; j++)
            {
                if (!bulletLib01[j].activeSelf)
                {
                    bulletLib01[j].transform.position = _point.position;
                    bulletLib01[j].transform.rotation = _point.rotation;
                    bulletLib01[j].SetActive(true);
                    _back = true;
                    break;
                }
            }
        }
        return _back;
    }
}
