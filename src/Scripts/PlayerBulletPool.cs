/*
 * Lends out the CSS bullets Player fires when CSS ammo is selected. Start instantiates 15 inactive
 * copies of cssPrefab. GetBullet activates and aims a free one for Player to place at the muzzle,
 * and deactivation returns it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerBulletPool : MonoBehaviour
{
    public GameObject cssPrefab;
    public GameObject phpPrefab;

    public int bulletPool;

    [SerializeField] List<GameObject> cssBulletInstance;
    [SerializeField] List<GameObject> phpBulletInstance;

    GameObject cssInstance;
    // Start is called before the first frame update
    void Start()
    {
        cssBulletInstance = new List<GameObject>();

        // Overwrites any Inspector value.
        bulletPool = 15;

            for (int i = 0; i < bulletPool; i++)
            {
            cssInstance = Instantiate(cssPrefab);

            cssBulletInstance.Add(cssInstance);

            cssInstance.SetActive(false);
            }
    } 

    public PlayerBullet GetBullet()
    {

        // The first inactive bullet in list order is used. When all 15 are active this returns
        // null and the press fires nothing.
        for (int i = 0; i < cssBulletInstance.Count; i++)
        {
            PlayerBullet bullet = cssBulletInstance[i].GetComponent<PlayerBullet>();

            if (!bullet.gameObject.activeSelf)
            {
                bullet.gameObject.SetActive(true);

                // Faces left only if the player last moved left, otherwise right, including before
                // any movement.
                if (Player.shootLeft)
                {
                    bullet.dir = Vector2.left;
                }

                else
                {
                    bullet.dir = Vector2.right;
                }

                return bullet;
            }
        }
        return null;
    }

    public void Recycle(PlayerBullet bullet)
    {
        bullet.gameObject.SetActive(false);
    }
}
