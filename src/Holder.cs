/*
 * A bullet pool for one BulletType. GetFreeBullet returns the first inactive bullet in the list.
 * Otherwise it loads the matching prefab from Resources, instantiates it, takes its BulletFire or
 * BulletRocket component and adds that to the pool. Bullets become free again when they deactivate
 * themselves.
 */
using UnityEngine;
using System.Collections;

public class Holder : MonoBehaviour {
    public Bullet.BulletType type;

    public ArrayList bullets = new ArrayList();

    public Bullet GetFreeBullet() {
        foreach (Bullet bullet in bullets) {
            if (!bullet.gameObject.activeSelf) {
                return bullet;
            }
        }

        GameObject bulletPrefab = LoadBulletPrefab();
        if(bulletPrefab != null) {
            bulletPrefab = Instantiate(bulletPrefab);
        }
        // Gives null when no prefab was loaded or the clone lacks the component for type; only a
        // non-null bullet joins the pool.
        return GetBullet(bulletPrefab);
    }

    private GameObject LoadBulletPrefab() {
        string prefabPath;
        switch(type) {
            case Bullet.BulletType.Fire:
                prefabPath = "BulletFire";
                break;
            case Bullet.BulletType.Rocket:
                prefabPath = "BulletRocket";
                break;
            default:
                return null;
        }
        // Resources.Load gives null when no asset exists at the path, and the as cast gives null
        // for anything that is not a GameObject.
        return Resources.Load(prefabPath, typeof(GameObject)) as GameObject;
    }

    private Bullet GetBullet(GameObject bulletPrefab) {
        Bullet bullet = null;
        if(bulletPrefab != null) {
            switch(type) {
                case Bullet.BulletType.Fire:
                    bullet = bulletPrefab.GetComponent<BulletFire>();
                    break;
                case Bullet.BulletType.Rocket:
                    bullet = bulletPrefab.GetComponent<BulletRocket>();
                    break;
            }
        }
        if(bullet != null) {
            bullets.Add(bullet);
        }
        return bullet;
    }
}
