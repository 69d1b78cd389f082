/*
 * Homes on the player each frame with MoveTowards, which steps at most speedX units per second and
 * never overshoots. It deactivates on touching the player, and Start sets the shared damage to 35.
 */
using UnityEngine;

public class FollowBullet : MonoBehaviour 
{
	public float speedX = 10;
	public float speedY = 10;
	
	public static bool move;
	public static int damage;
	
	public Player player;
	
	// Use this for initialization
	void Start () 
	{
		damage = 35;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speedX * Time.deltaTime);
	}
	
	void OnTriggerEnter2D(Collider2D trigg2D)
	{		
		if (trigg2D.gameObject.tag == "Player")
		{
			this.gameObject.SetActive(false);
		}
	}
}
