/*
 * Moves a pooled PHP bullet sideways, refreshes the shared damage value each frame, and disappears
 * on touching a Loic, WallOut, DBLaser or PBLaser tag. Once inactive, PHPBulletPool can reuse it.
 */
using UnityEngine;

public class PHPBullet : MonoBehaviour
{
    public float speed = 10f;
    public Vector2 dir;

    public static bool lowDamage;
    /// <summary>
    /// Static, so it holds one value for all PHPBullets, written by whichever active bullet updated
    /// last. It is 0 before any update.
    /// </summary>
    public static int damage;

    [SerializeField] int initDamage;
    [SerializeField] int boostedDamage;
    // Start is called before the first frame update
    void Start()
    {
        initDamage = 5;

        boostedDamage = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // A dir that is neither exactly left nor exactly right leaves the bullet still. At speed
        // 10 it covers 10 units a second.
        if (dir == Vector2.right)
        {
            transform.Translate(speed * Time.deltaTime, 0f, 0f);
        }

        else if (dir == Vector2.left)
        {
            transform.Translate(-speed * Time.deltaTime, 0f, 0f);
        }

        // lowDamage wins with 1. Otherwise damage is 10 while boosted and 5 without the boost.
        if (lowDamage)
        {
            damage = 1;

        }

        else if (Player.isBoosted)
        {
            damage = boostedDamage;
        }

        else
        {
            damage = initDamage;
        }

        
    }

    void OnTriggerEnter2D(Collider2D trigg2D)
    {
        if (trigg2D.gameObject.tag == "Loic")
        {
            gameObject.SetActive(false);
        }

        if (trigg2D.gameObject.tag == "WallOut")
        {
            gameObject.SetActive(false);
        }

        if (trigg2D.gameObject.tag == "DBLaser" || trigg2D.gameObject.tag == "PBLaser")
        {
            gameObject.SetActive(false);
        }
    }
}
