/*
 * Drives the blue laser object. It moves, takes hits and resets the same way as the red laser, but
 * its destruction sets Player.isProtected. It also turns back at the WallOut1 and WallOut2 tags.
 * Loic sets the static isActive flag when spawning it; while the flag is false, the object
 * switches itself off and refills its life.
 */
using UnityEngine;

public class ProtectLaser : MonoBehaviour 
{
	public float speed = 4;
	
	public static bool canActive;
	public static bool surpriseSpawn;
	public static bool isActive = false;
	public static bool isDestroy = false;
	public static int damage;
	public static int lowDamage;
	
	public GameObject wallRight;
	public GameObject wallLeft;
	
	public Transform spRight;
	public Transform spLeft;
	
	private int life;
	private int initLife;
	
	// Use this for initialization
	void Start () 
	{
		initLife = 30;
		life = initLife;
		damage = 15;
		lowDamage = 8;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Loic.onLeft)
		{
			transform.Translate(speed * Time.deltaTime, 0, 0);
			
			if (transform.position.x > wallLeft.transform.position.x)
			{
				wallRight.SetActive(true);
				wallLeft.SetActive(true);
			}
		}
		
		else
		{
			transform.Translate(-speed * Time.deltaTime, 0, 0);
			
			if (transform.position.x > wallLeft.transform.position.x)
			{
				wallRight.SetActive(true);
				wallLeft.SetActive(true);
			}
		}

		// With 30 life and 15-damage hits, two hits destroy it. Life is refilled so the next
		// activation starts full, and isDestroy is set but not cleared here.
		if (life <= 0)
		{
			this.gameObject.SetActive(false);
			
			if (Player.isProtected == false)
			{
				Player.isProtected = true;
			}

			isActive = false;
			isDestroy = true;
			life = initLife;			
		}

		// isActive is static, so Loic clearing it after a shield phase switches this object off on
		// its next Update.
		if (isActive == false)
		{
			this.gameObject.SetActive(false);
			life = initLife;
		}
	}
	
	void OnTriggerEnter2D(Collider2D trigg2D)
	{
		if (trigg2D.gameObject.tag == "Player")
		{
			this.gameObject.SetActive(false);
			isActive = false;
			life = initLife;
		}
		
		if (trigg2D.gameObject.tag == "GoRight" || trigg2D.gameObject.tag == "GoLeft")
		{
			// Negating speed reverses the Update step, making the laser bounce between markers.
			speed *= -1;
		}
		
		if (trigg2D.gameObject.tag == "CSSBullet")
		{
			life -= PlayerBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "HTMLBullet")
		{
			life -= HTMLBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "JSBullet")
		{
			life -= JSBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "JavaBullet")
		{
			life -= JavaBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "PHPBullet")
		{
			life -= PHPBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "WallOut1" || trigg2D.gameObject.tag == "WallOut2")
		{
			// The laser turns here too, at the same outer-wall tags where bullets deactivate.
			speed *= -1;
		}
	}
}
