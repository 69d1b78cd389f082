/*
 * Runs the boss fight. It alternates between a choice phase, where a random language problem is
 * shown under a ten-second countdown, and a fighting phase, where it fires pooled bullets and
 * lasers. When the countdown ends and the player's bullet type does not match the problem, it
 * sends a homing bullet. Coordination goes through public static flags shared with Player, Laser,
 * ProtectLaser and the bullet scripts. Update reads and clears these flags in a fixed order each
 * frame. Life at or below zero loads the "WinMenu" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loic : MonoBehaviour 
{
	public float speed = 5;
	
	public static bool chooseNow;
	/// <summary>
	/// RandomSpawnPosition sets onLeft and onRight; bullets, lasers and the pool read onLeft to
	/// choose their direction.
	/// </summary>
	public static bool onLeft;
	public static bool onRight;
	/// <summary>
	/// showPB is true during the choice phase and becomes false when timeToChoose reaches zero.
	/// </summary>
	public static bool showPB;
	
	/// <summary>
	/// Size of the x scale; on the left spawn its negative is used to mirror the sprite.
	/// </summary>
	private float scaleX = 1;
	
	public Text cssPB1;
	public Text htmlPB1;
	public Text javaPB1;
	public Text jsPB1;
	public Text phpPB1;
	
	public Text cssPB2;
	public Text htmlPB2;
	public Text javaPB2;
	public Text jsPB2;
	public Text phpPB2;
	
	public Text timerTxt;
	
	/// <summary>
	/// Seconds left to choose. It drops by one per second gathered in chooseTimer and is reset to
	/// 10.
	/// </summary>
	private int timeToChoose = 10;
	/// <summary>
	/// Runs only while the shield is at or below zero; at 10 seconds a new choice phase opens.
	/// </summary>
	private float phaseTimer;
	private float chooseTimer;
	
	public Slider lifeBar;
	public Slider shieldBar;
	
	/// <summary>
	/// Seconds since the last shot attempt; ShootBullet fires at 1.5.
	/// </summary>
	private float bFireRate;
	
	private int life;
	private int shield;
	private int lifeMax;
	private int shieldMax;
	
	public BasicBulletPool basicPool;
	public GameObject followBullet;
	
	public GameObject wall1;
	public GameObject wall2;
	
	public GameObject damageBuffLaser;
	public GameObject protectBuffLaser;
	
	public Transform muzzle;
	public Transform spLeft;
	public Transform spRight;
	
	public Transform lSpawnPointRight;
	public Transform lSpawnPointLeft;
	
	public GameObject pc;
	public GameObject plateform1;
	public GameObject plateform2;
	
	/// <summary>
	/// ChooseRandomLanguage leaves exactly one of these true. That flag picks the problem text
	/// shown and the player bullet type expected.
	/// </summary>
	private bool isCSSPB;
	private bool isHTMLPB;
	private bool isJavaPB;
	private bool isJSPB;
	private bool isPHPPB;
	
	/// <summary>
	/// canSpawn and punish are one-shot requests that Update clears after acting. canMove keeps the
	/// boss walking inward until it passes x = ±9.21.
	/// </summary>
	private bool canSpawn;
	private bool canMove;
	private bool punish;


	// Use this for initialization
	void Start () 
	{
		// Start fills life and shield and opens a choice phase straight away.
		lifeMax = 2000;
		shieldMax = 1000;
		life = lifeMax;
		shield = shieldMax;
		
		canSpawn = true;
		showPB = true;
		
		ChooseRandomLanguage();
	}
	
	// Update is called once per frame
	void Update ()
	{
		lifeBar.value = life;
		shieldBar.value = shield;
		
		// Runs every frame, so debuffs follow the player's current bullet type as soon as it
		// changes.
		DebuffDamageOrNot();
		
		if (shield <= 0 )
		{
			phaseTimer += Time.deltaTime;
		}
		
		// A broken shield ends after 10 seconds: both lasers are cancelled, the shield is restored
		// and a new problem opens.
		if (phaseTimer >= 10)
		{
			ChooseRandomLanguage();
			
			Laser.isActive = false;
			ProtectLaser.isActive = false;
			
			showPB = true;
			shield = shieldMax;
			
			phaseTimer = 0;
		}
		
		// During the choice phase the countdown gathers time and GoBack steps the boss outward.
		if (showPB == true)
		{
			chooseNow = true;
			
			timerTxt.gameObject.SetActive(true);
			
			plateform1.SetActive(false);
			plateform2.SetActive(false);
			
			chooseTimer += Time.deltaTime;
			
			GoBack();
			
			pc.SetActive(true);
		}
		
		// In the fighting phase bullets fire unless Thierry.isActive is set, and every problem
		// text and the timer are hidden.
		if (showPB == false)
		{
			if (Thierry.isActive == false)
			{
				ShootBullet();
			}
			
			plateform1.SetActive(true);
			plateform2.SetActive(true);
			
			cssPB1.gameObject.SetActive(false);
			cssPB2.gameObject.SetActive(false);
			
			htmlPB1.gameObject.SetActive(false);
			htmlPB2.gameObject.SetActive(false);
			
			jsPB1.gameObject.SetActive(false);
			jsPB2.gameObject.SetActive(false);
			
			javaPB1.gameObject.SetActive(false);
			javaPB2.gameObject.SetActive(false);
			
			phpPB1.gameObject.SetActive(false);
			phpPB2.gameObject.SetActive(false);
			
			timerTxt.gameObject.SetActive(false);
			
			chooseNow = false;
			
			pc.SetActive(false);
		}

		// Each full second gathered takes one from timeToChoose and refreshes the label; ten ticks
		// take it from 10 to 0.
		if (chooseTimer >= 1)
		{
			timeToChoose -= 1;
			UpdateTime();
			chooseTimer = 0;
		}
		
		// At zero the phase ends: the boss is respawned on a random side, Punishment checks the
		// bullet type, and the countdown resets.
		if (timeToChoose == 0)
		{
			showPB = false;
			canSpawn = true;
			Punishment();
			
			timeToChoose = 10;
		}
		
		if (canSpawn)
		{
			RandomSpawnPosition();
			canSpawn = false;
		}
		
		// The boss walks inward from its spawn. For example, from the left it moves right until x
		// >= -9.21, then requests one laser.
		if (canMove)
		{
			if (onLeft == true)
			{
				transform.Translate(speed * Time.deltaTime, 0, 0);
				
				wall2.SetActive(false);
				wall1.SetActive(true);
				
				if (transform.position.x >= -9.21)
				{
					Laser.canActive = true;
					ProtectLaser.canActive = true;
					canMove = false;
				}
			}
			
			else
			{
				transform.Translate(-speed * Time.deltaTime, 0, 0);
				
				wall2.SetActive(true);
				wall1.SetActive(false);
				
				if (transform.position.x <= 9.21)
				{
					Laser.canActive = true;
					ProtectLaser.canActive = true;
					canMove = false;
				}
			}
		}
		
		// Punishment set this flag earlier in the same Update. It fires the homing bullet once and
		// sets Player.badChoise.
		if (punish)
		{
			ShootFollowBullet();
			Player.badChoise = true;
			punish = false;
		}
		
		// Either request gives a single ShootLaser call, which picks one laser at random. Both
		// flags are cleared so the call is not repeated.
		if (Laser.canActive || ProtectLaser.canActive)
		{		
			ShootLaser();
			Laser.canActive = false;
			ProtectLaser.canActive = false;
		}
		
		// BasicBullet raises this flag on an outer-wall hit. The laser is placed by the boss's
		// side, and the flag is cleared so it spawns once.
		if (Laser.surpriseSpawn)
		{
			Laser.isActive = true;
			
			damageBuffLaser.SetActive(true);
			
			if (onLeft == true)
			{
				damageBuffLaser.transform.position = lSpawnPointRight.position;
			}
			
			else
			{
				damageBuffLaser.transform.position = lSpawnPointLeft.position;
			}
			
			Laser.surpriseSpawn = false;
		}
		
		if (ProtectLaser.surpriseSpawn)
		{
			ProtectLaser.isActive = true;
			protectBuffLaser.SetActive(true);
			
			if (onLeft == true)
			{
				protectBuffLaser.transform.position = lSpawnPointRight.position;
			}
			
			else
			{
				protectBuffLaser.transform.position = lSpawnPointLeft.position;
			}
			
			ProtectLaser.surpriseSpawn = false;
		}
		
		// Player.survivor restarts the cycle with a new problem and a full shield, then the flag
		// is cleared.
		if (Player.survivor)
		{
			ChooseRandomLanguage();
			shield = shieldMax;
			Player.survivor = false;
		}
		
		// The boss object is switched off before the win scene is loaded by name.
		if (life <= 0)
		{
			this.gameObject.SetActive(false);
			
			Application.LoadLevel("WinMenu");
		}
	}
	
	/// <summary>
	/// r is 0 or 1. Each side teleports to its spawn point, sets the facing through the x scale,
	/// and sets canMove so Update walks the boss inward.
	/// </summary>
	void RandomSpawnPosition()
	{
		int r = Random.Range(0,2);
		
		if (r < 1)
		{
			transform.position = spLeft.position;
			transform.localScale = new Vector3 (-scaleX, transform.localScale.y, transform.localScale.z);
			onLeft = true;
			onRight = false;
			canMove = true;
		}
		
		else
		{
			transform.position = spRight.position;
			transform.localScale = new Vector3 (scaleX, transform.localScale.y, transform.localScale.z);
			onRight = true;
			onLeft = false;
			canMove = true;
		}
	}
	
	/// <summary>
	/// Called on every choice-phase frame. canMove is set true first, so one outward step always
	/// happens. canMove is left false once x is at or past the spawn check.
	/// </summary>
	void GoBack()
	{
		canMove = true;
		
		if (canMove)
		{
			if (onLeft == true)
			{
				transform.Translate(-speed * Time.deltaTime, 0, 0);
				
				if (transform.position.x >= spLeft.position.x)
				{
					canMove = false;
				}
			}
			
			else
			{
				transform.Translate(speed * Time.deltaTime, 0, 0);
				
				if (transform.position.x <= spRight.position.x)
				{
					canMove = false;
				}
			}
		}
	}
	
	/// <summary>
	/// r from 0 to 4 selects one language, for example 3 selects JS. ChooseRandomProblem then shows
	/// its text.
	/// </summary>
	void ChooseRandomLanguage()
	{
		int r = Random.Range(0,5);
		
		if (r == 0)
		{
			isCSSPB = true;
			isHTMLPB = false;
			isJavaPB = false;
			isJSPB = false;
			isPHPPB = false;
		}
		
		if (r == 1)
		{
			isHTMLPB = true;
			isCSSPB = false;
			isJavaPB = false;
			isJSPB = false;
			isPHPPB = false;
		}
		
		if (r == 2)
		{
			isJavaPB = true;
			isCSSPB = false;
			isHTMLPB = false;
			isJSPB = false;
			isPHPPB = false;
		}
		
		if (r == 3)
		{
			isJSPB = true;
			isCSSPB = false;
			isHTMLPB = false;
			isJavaPB = false;
			isPHPPB = false;
		}
		
		if (r == 4)
		{
			isPHPPB = true;
			isCSSPB = false;
			isHTMLPB = false;
			isJavaPB = false;
			isJSPB = false;
		}
		
		ChooseRandomProblem();
	}
	
	/// <summary>
	/// Resets the countdown to 10 and flips one coin i: 0 shows text 1 and 1 shows text 2 for the
	/// chosen language. Texts of the other languages are hidden.
	/// </summary>
	void ChooseRandomProblem()
	{
		timeToChoose = 10;		
		int i = Random.Range(0,2);
		
		if (isCSSPB == true)
		{
			if (i < 1)
			{
				cssPB1.gameObject.SetActive(true);
				cssPB2.gameObject.SetActive(false);
			}
			
			else
			{
				cssPB2.gameObject.SetActive(true);
				cssPB1.gameObject.SetActive(false);
			}
		}
		
		else
		{
			cssPB1.gameObject.SetActive(false);
			cssPB2.gameObject.SetActive(false);
		}
		
		if (isHTMLPB == true)
		{
			if (i < 1)
			{
				htmlPB1.gameObject.SetActive(true);
				htmlPB2.gameObject.SetActive(false);
			}
			
			else
			{
				htmlPB2.gameObject.SetActive(true);
				htmlPB1.gameObject.SetActive(false);
			}
		}
		
		else
		{
			htmlPB1.gameObject.SetActive(false);
			htmlPB2.gameObject.SetActive(false);
		}
		
		if (isJSPB == true)
		{
			if (i < 1)
			{
				jsPB1.gameObject.SetActive(true);
				jsPB2.gameObject.SetActive(false);
			}
			
			else
			{
				jsPB2.gameObject.SetActive(true);
				jsPB1.gameObject.SetActive(false);
			}
		}
		
		else
		{
			jsPB2.gameObject.SetActive(false);
			jsPB1.gameObject.SetActive(false);
		}
		
		if (isJavaPB == true)
		{
			if (i < 1)
			{
				javaPB1.gameObject.SetActive(true);
				javaPB2.gameObject.SetActive(false);
			}
			
			else
			{
				javaPB2.gameObject.SetActive(true);
				javaPB1.gameObject.SetActive(false);
			}
		}
		
		else
		{
			javaPB2.gameObject.SetActive(false);
			javaPB1.gameObject.SetActive(false);
		}
		
		if (isPHPPB == true)
		{
			if (i < 1)
			{
				phpPB1.gameObject.SetActive(true);
				phpPB2.gameObject.SetActive(false);
			}
			
			else
			{
				phpPB2.gameObject.SetActive(true);
				phpPB1.gameObject.SetActive(false);
			}
		}
		
		else
		{
			phpPB2.gameObject.SetActive(false);
			phpPB1.gameObject.SetActive(false);
		}

	}
	
	void UpdateTime()
	{
		timerTxt.text = timeToChoose.ToString();
	}
	
	void AddTime(int newTimeValue)
	{
		timeToChoose += newTimeValue;
		UpdateTime();
	}
	
	/// <summary>
	/// Tries a shot every 1.5 seconds. If the pool returns null because every bullet is active,
	/// nothing fires, but the timer still resets.
	/// </summary>
	void ShootBullet()
	{		 
		bFireRate += Time.deltaTime;
			
		if (bFireRate >= 1.5f)
		{
			BasicBullet basicBulletInstance = basicPool.GetBasicBullet();
			if (basicBulletInstance != null)
			{
				basicBulletInstance.transform.position = muzzle.position;
			}
			bFireRate = 0;
		}
	}
	
	/// <summary>
	/// A single follow-bullet object is reused, so firing again moves it back to the muzzle.
	/// </summary>
	void ShootFollowBullet()
	{
		followBullet.SetActive(true);
		followBullet.transform.position = muzzle.position;
	}
	
	/// <summary>
	/// A coin flip picks the boost laser or the protect laser. isActive is set so the laser's own
	/// Update does not switch it off.
	/// </summary>
	void ShootLaser()
	{
		int r = Random.Range(0, 2);
		
		if (r < 1)
		{
			Laser.isActive = true;
			
			damageBuffLaser.SetActive(true);
			damageBuffLaser.transform.position = muzzle.position;
		}
		
		else
		{
			ProtectLaser.isActive = true;
			protectBuffLaser.SetActive(true);
			protectBuffLaser.transform.position = muzzle.position;
		}
	}
	
	/// <summary>
	/// Only the language that is set is checked. If the player's bullet flag for it is false,
	/// punishment is queued and that bullet type is debuffed; otherwise punish stays false.
	/// </summary>
	void Punishment()
	{
		if (isCSSPB == true && Player.isCSSBullet == false)
		{
			punish = true;
			PlayerBullet.lowDamage = true;
		}
		
		else if (isHTMLPB == true && Player.isHTMLBullet == false)
		{
			punish = true;
			HTMLBullet.lowDamage = true;
		}
		
		else if (isJSPB == true && Player.isJSBullet == false)
		{
			punish = true;
			JSBullet.lowDamage = true;
		}
		
		else if (isJavaPB == true && Player.isJavaBullet == false)
		{
			punish = true;
			JavaBullet.lowDamage = true;
		}
		
		else if (isPHPPB == true && Player.isPHPBullet == false)
		{
			punish = true;
			PHPBullet.lowDamage = true;
		}
		
		else
		{
			punish = false;
		}
	}
	
	/// <summary>
	/// A bullet type deals full damage only when it matches the current problem. For example, on a
	/// CSS problem with Player.isCSSBullet set, only PlayerBullet.lowDamage is false.
	/// </summary>
	void DebuffDamageOrNot()
	{
		if (isCSSPB == true && Player.isCSSBullet == true)
		{
			PlayerBullet.lowDamage = false;
		}
		
		else
		{
			PlayerBullet.lowDamage = true;
		}
		
		if (isHTMLPB == true && Player.isHTMLBullet == true)
		{
			HTMLBullet.lowDamage = false;
		}
		
		else
		{
			HTMLBullet.lowDamage = true;
		}
		
		if (isJSPB == true && Player.isJSBullet == true)
		{
			JSBullet.lowDamage = false;
		}
		
		else
		{
			JSBullet.lowDamage = true;
		}
		
		if (isJavaPB == true && Player.isJavaBullet == true)
		{
			JavaBullet.lowDamage = false;
		}
		
		else
		{
			JavaBullet.lowDamage = true;
		}
		
		if (isPHPPB == true && Player.isPHPBullet == true)
		{
			PHPBullet.lowDamage = false;
		}
		
		else
		{
			PHPBullet.lowDamage = true;
		}
	}
	
	/// <summary>
	/// A hit hits the shield while it is above zero and life otherwise. Both checks run in order,
	/// so shield 3 hit for 5 becomes -2, and the same hit then takes 5 from life.
	/// </summary>
	void OnTriggerEnter2D(Collider2D trigg2D)
	{
		if (trigg2D.gameObject.tag == "CSSBullet" && shield > 0)
		{
			shield -= PlayerBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "CSSBullet" && shield <= 0)
		{
			life -= PlayerBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "HTMLBullet" && shield > 0)
		{
			shield -= HTMLBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "HTMLBullet" && shield <= 0)
		{
			life -= HTMLBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "JSBullet" && shield > 0)
		{
			shield -= JSBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "JSBullet" && shield <= 0)
		{
			life -= JSBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "JavaBullet" && shield > 0)
		{
			shield -= JavaBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "JavaBullet" && shield <= 0)
		{
			life -= JavaBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "PHPBullet" && shield > 0)
		{
			shield -= PHPBullet.damage;
		}
		
		if (trigg2D.gameObject.tag == "PHPBullet" && shield <= 0)
		{
			life -= PHPBullet.damage;
		}
	}
}
