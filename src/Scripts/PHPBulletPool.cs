/*
 * Pre-builds 15 inactive PHP bullets and lends them out one at a time so firing reuses objects.
 * Start must run before GetPHPBullet. The caller places the bullet, and deactivation frees it
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class PHPBulletPool : MonoBehaviour
{
    public GameObject phpPrefab;

    public int bulletPool;

    [SerializeField] List<GameObject> phpBulletInstance;

    GameObject phpInstance;
    // Start is called before the first frame update
    void Start()
    {
        phpBulletInstance = new List<GameObject>();

        // Replaces any value set in the Inspector.
        bulletPool = 15;

        for (int i = 0; i < bulletPool; i++)
        {
            phpInstance = Instantiate(phpPrefab);

            phpBulletInstance.Add(phpInstance);

            phpInstance.SetActive(false);
        }
    }

    public PHPBullet GetPHPBullet()
    {

        // Takes the first inactive bullet in list order and returns null when none is free.
        for (int i = 0; i < phpBulletInstance.Count; i++)
        {
            PHPBullet phpBullet = phpBulletInstance[i].GetComponent<PHPBullet>();

            if (!phpBullet.gameObject.activeSelf)
            {
                phpBullet.gameObject.SetActive(true);

                // Faces left only after a leftward move, otherwise right.
                if (Player.shootLeft)
                {
                    phpBullet.dir = Vector2.left;
                }

                else
                {
                    phpBullet.dir = Vector2.right;
                }

                return phpBullet;
            }
        }
        return null;
    }

    /// <summary>
    /// Deactivates the given bullet's GameObject. That alone is what makes it available again.
    /// </summary>
    public void Recycle(PlayerBullet bullet)
    {
        bullet.gameObject.SetActive(false);
    }
}
