/*
 * Lends out pre-built Java bullets so firing reuses objects. Start creates 15 inactive copies of
 * javaPrefab; GetJavaBullet activates a free one and aims it, and Player sets its position.
 * Deactivation alone returns a bullet to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class JavaBulletPool : MonoBehaviour
{
    public GameObject javaPrefab;

    public int javaBulletPool;

    [SerializeField] List<GameObject> javaBulletInstance;

    GameObject javaInstance;
    // Start is called before the first frame update
    void Start()
    {
        javaBulletInstance = new List<GameObject>();

        // Replaces whatever the Inspector held.
        javaBulletPool = 15;

        for (int i = 0; i < javaBulletPool; i++)
        {
            javaInstance = Instantiate(javaPrefab);

            javaBulletInstance.Add(javaInstance);

            javaInstance.SetActive(false);
        }
    }

    public JavaBullet GetJavaBullet()
    {

        // Returns the first inactive bullet in list order, or null once all 15 are active, in
        // which case Player fires nothing.
        for (int i = 0; i < javaBulletInstance.Count; i++)
        {
            JavaBullet javaBullet = javaBulletInstance[i].GetComponent<JavaBullet>();

            if (!javaBullet.gameObject.activeSelf)
            {
                javaBullet.gameObject.SetActive(true);

                // Aims left only if the player's last move was left, otherwise right.
                if (Player.shootLeft)
                {
                    javaBullet.dir = Vector2.left;
                }

                else
                {
                    javaBullet.dir = Vector2.right;
                }

                return javaBullet;
            }
        }
        return null;
    }

    public void Recycle(JavaBullet javaBullet)
    {
        javaBullet.gameObject.SetActive(false);
    }

    
}
