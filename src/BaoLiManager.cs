/*
 * Splits one projectile into three bullets fanning out along the world axes, then removes itself.
 * BaoLie reads the yaw of the rotation it is given and picks the matching quarter: forward, 90,
 * 180 or 270 degrees, each with a 30 degree tolerance. It spawns three copies of the bullet prefab
 * at this object's position, and destroys this object whether or not any quarter matched.
 */
using UnityEngine;

public class BaoLiManager : MonoBehaviour {

    /// <summary>
    /// Prefab cloned for each spawned bullet; every clone gets the HeroNormalBullet tag.
    /// </summary>
    public GameObject bullet;

    void Start () {
	
	}

    /// <summary>
    /// Each matched quarter fires along its own heading and both side headings, leaving out the
    /// reverse one: heading 0 gives 0, 90, 270; heading 90 gives 0, 90, 180; heading 180 gives 90,
    /// 180, 270; heading 270 gives 0, 180, 270. The bands are 60 degrees wide with 30 degree gaps
    /// between them, so a yaw of 45 or 135 spawns nothing.
    /// </summary>
    public void BaoLie(Quaternion _rot)
    {
        // eulerAngles.y lies in 0..360, so a heading just below 360 (such as 350) faces forward too.
        if (Mathf.Abs(_rot.eulerAngles.y) < 30f || _rot.eulerAngles.y > 330f)
        {
            // Clones spawn with identity rotation and are turned afterwards, so the Euler yaw set
            // below alone decides each bullet's direction.
            GameObject _bullet0 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet0.tag = "HeroNormalBullet";
            _bullet0.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            GameObject _bullet1 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet1.tag = "HeroNormalBullet";
            _bullet1.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            GameObject _bullet2 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet2.tag = "HeroNormalBullet";
            _bullet2.transform.rotation = Quaternion.Euler(new Vector3(0f, 270f, 0f));
        }
        // Example: a yaw of 100 gives |100 - 90| = 10, under 30, so this band fires at 0, 90 and
        // 180.
        if (Mathf.Abs(_rot.eulerAngles.y - 90f) < 30f)
        {
            GameObject _bullet0 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet0.tag = "HeroNormalBullet";
            _bullet0.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            GameObject _bullet1 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet1.tag = "HeroNormalBullet";
            _bullet1.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            GameObject _bullet2 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet2.tag = "HeroNormalBullet";
            _bullet2.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }
        if (Mathf.Abs(_rot.eulerAngles.y - 180f) < 30f)
        {
            GameObject _bullet0 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet0.tag = "HeroNormalBullet";
            _bullet0.transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            GameObject _bullet1 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet1.tag = "HeroNormalBullet";
            _bullet1.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            GameObject _bullet2 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet2.tag = "HeroNormalBullet";
            _bullet2.transform.rotation = Quaternion.Euler(new Vector3(0f, 270f, 0f));
        }
        if (Mathf.Abs(_rot.eulerAngles.y - 270f) < 30f)
        {
            GameObject _bullet0 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet0.tag = "HeroNormalBullet";
            _bullet0.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            GameObject _bullet1 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet1.tag = "HeroNormalBullet";
            _bullet1.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            GameObject _bullet2 = (GameObject)Instantiate(bullet, transform.position, Quaternion.identity);
            _bullet2.tag = "HeroNormalBullet";
            _bullet2.transform.rotation = Quaternion.Euler(new Vector3(0f, 270f, 0f));
        }
        // Runs after every band check, so this object is removed even when the yaw fell in a gap
        // and no bullet was spawned.
        Destroy(gameObject);
    }

	void Update () {
	
	}
}
