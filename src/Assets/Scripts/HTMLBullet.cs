/*
 * Moves a player bullet sideways along dir and recomputes the shared static damage every frame
 * from the debuff and boost flags. The bullet deactivates on touching the boss, the outer wall or
 * either laser.
 */
using UnityEngine;

public class HTMLBullet : MonoBehaviour 
{
	public float speed = 10;
	public Vector2 dir;
		
	public static bool lowDamage;
	public static int damage;
	
	private int initDamage;
	private int boostedDamage;
	
	// Use this for initialization
	void Start () 
	{
		initDamage = 5;
		boostedDamage = 10;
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
		
		// The debuff is checked first, so with both lowDamage and Player.isBoosted set the damage
		// is 1. Otherwise it is 10 when boosted and 5 when not.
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
			this.gameObject.SetActive(false);
		}
		
		if (trigg2D.gameObject.tag == "WallOut")
		{
			this.gameObject.SetActive(false);
		}
		
		if (trigg2D.gameObject.tag == "DBLaser" || trigg2D.gameObject.tag == "PBLaser")
		{
			this.gameObject.SetActive(false);
		}
	}
}
