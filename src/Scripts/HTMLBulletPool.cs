/*
 * Keeps 15 pre-built HTML bullets and hands out inactive ones, so firing reuses objects instead of
 * creating new ones. Start fills the list once and must run before GetHTMLBullet is called. Player
 * then moves the returned bullet to its muzzle.
 */
using System.Collections.Generic;
using UnityEngine;

public class HTMLBulletPool : MonoBehaviour
{
    public GameObject htmlPrefab;

    public int htmlBulletPool;

    [SerializeField] List<GameObject> htmlBulletInstance;

    GameObject htmlInstance;
    // Start is called before the first frame update
    void Start()
    {
        htmlBulletInstance = new List<GameObject>();

        // Overwrites any value set in the Inspector.
        htmlBulletPool = 15;

        for (int i = 0; i < htmlBulletPool; i++)
        {
            htmlInstance = Instantiate(htmlPrefab);

            htmlBulletInstance.Add(htmlInstance);

            htmlInstance.SetActive(false);
        }
    }

    public HTMLBullet GetHTMLBullet()
    {

        // The first inactive bullet found is used. When all 15 are active this returns null and no
        // shot appears.
        for (int i = 0; i < htmlBulletInstance.Count; i++)
        {
            HTMLBullet htmlBullet = htmlBulletInstance[i].GetComponent<HTMLBullet>();

            if (!htmlBullet.gameObject.activeSelf)
            {
                htmlBullet.gameObject.SetActive(true);

                // Left only if the player's last horizontal move was left; otherwise right, which
                // includes before any move.
                if (Player.shootLeft)
                {
                    htmlBullet.dir = Vector2.left;
                }

                else
                {
                    htmlBullet.dir = Vector2.right;
                }

                return htmlBullet;
            }
        }
        return null;
    }

    public void Recycle(HTMLBullet htmlBullet)
    {
        htmlBullet.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
