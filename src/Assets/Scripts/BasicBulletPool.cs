/*
 * Creates a fixed set of bullet objects at startup and hands them out by reactivation instead of
 * instantiating new ones. GetBasicBullet returns the first inactive bullet, aimed right when
 * Loic.onLeft is set and left otherwise. It returns null when every bullet is active. Recycle only
 * deactivates.
 */
using UnityEngine;
using System.Collections.Generic;

public class BasicBulletPool : MonoBehaviour  
{
	public GameObject basicPrefab;
	public int bulletPool;
	
	private List<GameObject> basicBulletInstance;
	private GameObject basicInstance;
	
	void Start()
	{ 
		basicBulletInstance = new List<GameObject>();
		
		// This overwrites the inspector value, so the pool always holds ten bullets.
		bulletPool = 10;
		
		for (int i = 0; i < bulletPool; i ++)
		{
			basicInstance = Instantiate (basicPrefab);
			basicBulletInstance.Add(basicInstance);
			basicInstance.SetActive(false);
		}
	}
   
	public BasicBullet GetBasicBullet()
	{
		for (int i = 0; i < basicBulletInstance.Count; i++)
		{
			BasicBullet basicBullet = basicBulletInstance[i].GetComponent<BasicBullet>();
			
			if (basicBullet.gameObject.activeSelf == false)
			{
				basicBullet.gameObject.SetActive(true);
				
				if (Loic.onLeft)
				{
					basicBullet.dir = Vector2.right;
				}
				
				else
				{
					basicBullet.dir = Vector2.left;
				}
				
				return basicBullet;
			}
		}
		return null;
	}
	
	public void Recycle(BasicBullet basicBullet)
	{
		basicBullet.gameObject.SetActive(false);
	}
}
