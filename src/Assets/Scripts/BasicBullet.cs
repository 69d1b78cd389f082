/*
 * Moves an enemy bullet sideways along dir and decides what happens when it enters a tagged
 * trigger. Each Start resets the shared static damage values. On the outer wall, a random roll
 * either turns the bullet back, asks for a surprise laser through a static flag, or deactivates
 * it.
 */
using UnityEngine;

public class BasicBullet : MonoBehaviour 
{
	public float speed = 10;
	public Vector2 dir;
	
	public static bool goRed;
	public static bool goBlue;
	public static int damage;
	public static int lowDamage;
		
	// Use this for initialization
	void Start () 
	{
		damage = 5;
		lowDamage = 3;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (dir == Vector2.right)
		{
			transform.Translate(speed * Time.deltaTime, 0, 0);
		}
		else if (dir == Vector2.left)
		{
			transform.Translate(-speed * Time.deltaTime, 0, 0);
		}
	}
	
	void OnTriggerEnter2D(Collider2D trigg2D)
	{
		if (trigg2D.gameObject.tag == "Player")
		{
			this.gameObject.SetActive(false);
		}
		
		if (trigg2D.gameObject.tag == "WallOut")
		{		
			// Random.Range with int bounds excludes the upper bound, so r is 0 to 4: 0 redirects
			// by Loic.onLeft, 2 asks for a laser, and 1, 3 and 4 fall to the else branch and
			// deactivate the bullet.
			int r = Random.Range(0,5);
			
			if (r < 1)
			{
				if (Loic.onLeft)
				{
					dir = Vector2.left;
				}
				else
				{
					dir = Vector2.right;
				}
			}
			
			else if (r > 1 && r < 3)
			{
				int z = Random.Range(0,2);
				
				// z is 0 or 1; a laser already flagged active is not requested again.
				if (z < 1 && !Laser.isActive)
				{
					Laser.surpriseSpawn = true;
					Debug.Log("spawn le rouge");
				}
				
				else if (!ProtectLaser.isActive)
				{
					ProtectLaser.surpriseSpawn = true;
					Debug.Log("spawn le bleu");
				}
			}
			
			else
			{
				this.gameObject.SetActive(false);
			}
		}
		
		if (trigg2D.gameObject.tag == "WallOut1" || trigg2D.gameObject.tag == "WallOut2")
		{
			this.gameObject.SetActive(false);
		}
	}
}
