/*
 * Pre-builds 15 JS bullets and lends out inactive ones, so firing reuses objects. Start must fill
 * the list before GetJSBullet is called. Player positions the returned bullet at its muzzle, and a
 * bullet rejoins the pool just by being deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

public class JSBulletPool : MonoBehaviour
{
    public GameObject jsPrefab;

    public int jsBulletPool;

    [SerializeField] List<GameObject> jsBulletInstance;

    GameObject jsInstance;
    // Start is called before the first frame update
    void Start()
    {
        jsBulletInstance = new List<GameObject>();

        // Overwrites any value set in the Inspector.
        jsBulletPool = 15;

        for (int i = 0; i < jsBulletPool; i++)
        {
            jsInstance = Instantiate(jsPrefab);

            jsBulletInstance.Add(jsInstance);

            jsInstance.SetActive(false);
        }
    }

    public JSBullet GetJSBullet()
    {

        // Linear scan that returns the first inactive bullet. If all 15 are in flight it returns
        // null and the shot is skipped.
        for (int i = 0; i < jsBulletInstance.Count; i++)
        {
            JSBullet jsBullet = jsBulletInstance[i].GetComponent<JSBullet>();

            if (!jsBullet.gameObject.activeSelf)
            {
                jsBullet.gameObject.SetActive(true);

                // Direction follows the player's last horizontal move, defaulting to right.
                if (Player.shootLeft)
                {
                    jsBullet.dir = Vector2.left;
                }

                else
                {
                    jsBullet.dir = Vector2.right;
                }

                return jsBullet;
            }
        }
        return null;
    }

    public void Recycle(JSBullet jsBullet)
    {
        jsBullet.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
