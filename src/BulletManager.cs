/*
 * Keeps a pool of pre-made bullet objects for one shooter and fires them by reactivating an idle
 * one. One of the Init methods fills the pool with inactive copies aimed at a shared launch point.
 * Each LaunchBullet overload scans from the start of the list for the first inactive object,
 * places it and activates it, and fires nothing when every pooled bullet is already active.
 * OnDestroy removes the whole pool with its owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletManager : MonoBehaviour {

    private Transform bulletPoint;
    /// <summary>
    /// Shared by every Init method, so calling more than one appends to the same list and the last
    /// call's launch point wins.
    /// </summary>
    private List<GameObject> bulletLib = new List<GameObject>();

	void Start () {
	
	}

	void Update () {
	}

    void OnDestroy()
    {
        for (int i = 0; i < bulletLib.Count; i++)
        {
            // Pooled bullets are created without a parent, so they would outlive this component
            // unless destroyed here.
            Destroy(bulletLib[i]);
        }
        bulletLib.Clear();
    }

    public void InitBullet(GameObject _bullet, Transform _lauchPoint, int _cap, float _missleVelocity, int _atk,EnumData.bulletDisplay _display)
    {
        bulletPoint = _lauchPoint;
        for (int i = 0; i < _cap; i++)
        {
            GameObject bullet = (GameObject)Instantiate(_bullet, Vector3.zero, Quaternion.identity);
            // Requires the prefab to carry Straight_Bullet; all copies share the same speed,
            // attack and display and are tagged NpcBullet.
            bullet.GetComponent<Straight_Bullet>().InitData(_missleVelocity, _atk, _display);
            bullet.tag = "NpcBullet";
            bullet.SetActive(false);
            bulletLib.Add(bullet);
        }
    }
    public void InitBaoLieBullet(GameObject _bullet, Transform _lauchPoint, int _cap, float _missleVelocity, int _atk)
    {
        bulletPoint = _lauchPoint;
        for (int i = 0; i < _cap; i++)
        {
            GameObject bullet = (GameObject)Instantiate(_bullet, Vector3.zero, Quaternion.identity);
            bullet.GetComponent<BaoLieBullet>().InitData(_missleVelocity, _atk);
            bullet.SetActive(false);
            bulletLib.Add(bullet);
        }
    }
    public void InitTsuihikidanBullet(GameObject _bullet, Transform _lauchPoint, int _cap, float _missleVelocity, int _atk)
    {
        bulletPoint = _lauchPoint;
        for (int i = 0; i < _cap; i++)
        {
            GameObject bullet = (GameObject)Instantiate(_bullet, Vector3.zero, Quaternion.identity);
            bullet.GetComponent<Tsuihikidan>().InitData(_missleVelocity, _atk);
            bullet.SetActive(false);
            bulletLib.Add(bullet);
        }
    }

    public void LaunchBullet()
    {
        for (int i = 0; i < bulletLib.Count; i++)
        {
            // An object counts as free while inactive; bullets such as BaoLieBullet return
            // themselves to the pool by calling SetActive(false).
            if (!bulletLib[i].activeSelf)
            {
                bulletLib[i].transform.position = bulletPoint.position;
                bulletLib[i].transform.rotation = bulletPoint.rotation;
                bulletLib[i].SetActive(true);
                break;
            }
        }
    }

    public void LaunchBullet(Transform _traceTarget)
    {
        for (int i = 0; i < bulletLib.Count; i++)
        {
            if (!bulletLib[i].activeSelf)
            {
                // Reads Tsuihikidan from the chosen object, so this overload expects a pool built
                // by InitTsuihikidanBullet.
                bulletLib[i].GetComponent<Tsuihikidan>().SetTarget(_traceTarget);
                bulletLib[i].transform.position = bulletPoint.position;
                bulletLib[i].transform.rotation = bulletPoint.rotation;
                bulletLib[i].SetActive(true);
                break;
            }
        }
    }

    public void LaunchBullet(bool _bao)
    {
        for (int i = 0; i < bulletLib.Count; i++)
        {
            if (!bulletLib[i].activeSelf)
            {
                // Sets the split flag before activation so BaoLieBullet's Update sees it on its
                // first moving frame.
                bulletLib[i].GetComponent<BaoLieBullet>().BaoLie = _bao;
                bulletLib[i].transform.position = bulletPoint.position;
                bulletLib[i].transform.rotation = bulletPoint.rotation;
                bulletLib[i].SetActive(true);
                break;
            }
        }
    }

    // 特殊
    public void LaunchBullet(Transform _point01, Transform _point02,Transform _point03, Transform _point04)
    {
        // Four separate scans run here. Each activated bullet is no longer free, so the next scan
        // picks a different one. With 2 free bullets in the pool, points 1 and 2 fire and points 3
        // and 4 get nothing.
        for (int i = 0; i < bulletLib.Count; i++)
        {
            if (!bulletLib[i].activeSelf)
            {
                bulletLib[i].transform.position = _point01.position;
                bulletLib[i].transform.rotation = _point01.rotation;
                bulletLib[i].SetActive(true);
                break;
            }
        }
        for (int j = 0; j < bulletLib.Count; j++)
        {
            if (!bulletLib[j].activeSelf)
            {
                bulletLib[j].transform.position = _point02.position;
                bulletLib[j].transform.rotation = _point02.rotation;
                bulletLib[j].SetActive(true);
                break;
            }
        }
        for (int k = 0; k < bulletLib.Count; k++)
        {
            if (!bulletLib[k].activeSelf)
            {
                bulletLib[k].transform.position = _point03.position;
                bulletLib[k].transform.rotation = _point03.rotation;
                bulletLib[k].SetActive(true);
                break;
            }
        }

        for (int h = 0; h < bulletLib.Count; h++)
        {
            if (!bulletLib[h].activeSelf)
            {
                bulletLib[h].transform.position = _point04.position;
                bulletLib[h].transform.rotation = _point04.rotation;
                bulletLib[h].SetActive(true);
                break;
            }
        }
    }
}
