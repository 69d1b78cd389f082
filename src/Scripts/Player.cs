/*
 * Drives the player character: it reads keyboard and mouse input for walking, jumping, firing and
 * cycling ammo, and runs per-second countdowns for the survive phase and both bonuses. Update
 * calls PlayerInputs, TryToSurvive, UpdateTime and LaserBonus in that order, then sets animator
 * flags and checks for death. Its static flags are the state shared with the other scripts.
 * shootLeft gives every pool its bullet direction, isBoosted raises bullet damage, and badChoise,
 * isBoosted and isProtected start countdowns here. Firing takes a bullet from the pool whose ammo
 * flag is set and puts it at muzzle.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{

    /// <summary>
    /// Movement always sets these as an opposite pair. Before any horizontal move both are false,
    /// and the pools then fire right.
    /// </summary>
    public static bool shootRight;
    public static bool shootLeft;

    /// <summary>
    /// The selection code in this class raises exactly one of these and clears the rest. While all
    /// are false, pressing fire does nothing.
    /// </summary>
    public static bool isPHPBullet;
    public static bool isCSSBullet;
    public static bool isHTMLBullet;
    public static bool isJSBullet;
    public static bool isJavaBullet;

    public static bool badChoise;
    public static bool survivor;

    public static bool isBoosted;
    public static bool isProtected;

    public Text cssBulletsTxt;
    public Text htmlBulletsTxt;
    public Text jsBulletsTxt;
    public Text javaBulletsTxt;
    public Text phpBulletsTxt;

    public Text currentBulletTxt;
    public Text surviveTimerTxt;

    public Slider lifeBar;

    public Image shieldIcon;
    public Image damageIcon;

    public Text shieldTimerTxt;
    public Text damageTimerTxt;

    public PlayerBulletPool pool;
    public HTMLBulletPool htmlPool;
    public JSBulletPool jsPool;
    public JavaBulletPool javaPool;
    public PHPBulletPool phpPool;

    public Animator anim;

    public Transform muzzle;

    /// <summary>
    /// Ammo entries are cycled through by index i and compared by reference. Entries 0 to 4 map to
    /// CSS, HTML, Java, JS and PHP, in that order.
    /// </summary>
    public GameObject[] bullets;

    [SerializeField] float surviveTimer;
    [SerializeField] float shieldTimer;
    [SerializeField] float damageTimer;

    [SerializeField] bool onMove;
    [SerializeField] bool onJump;
    [SerializeField] bool canJump;
    [SerializeField] bool canChooseBullet;

    /// <summary>
    /// Index of the entry the next selection press picks. It wraps to 0 after the last entry.
    /// </summary>
    [SerializeField] int i;
    [SerializeField] int timeToSurvive;
    [SerializeField] int life;
    [SerializeField] int shieldBonus;
    [SerializeField] int damageBonus;

    public float speed = 5f;
    public float jumpSpeed = 10f;

    [SerializeField] float scaleX = 5f;
    // Start is called before the first frame update
    void Start()
    {
        // These override the Inspector: 50 seconds to survive, 10-second shield and damage
        // bonuses, and 100 life.
        i = 0;
        timeToSurvive = 50;
        shieldBonus = 10;
        damageBonus = 10;
        life = 100;
    }

    // Update is called once per frame
    void Update()
    {
        lifeBar.value = life;


        PlayerInputs();

        TryToSurvive();

        UpdateTime();

        LaserBonus();

        if (onMove)
        {
            anim.SetBool("Run", true);
            anim.SetBool("Idle", false);
        }

        else
        {
            anim.SetBool("Run", false);
            anim.SetBool("Idle", true);
        }

        // Comes after the run/idle block so a jump overrides it: Jump on, Run and Idle off. The
        // player rises at jumpSpeed every frame until any collision clears onJump.
        if (onJump)
        {
            transform.Translate(0f, jumpSpeed * Time.deltaTime, 0f);
            anim.SetBool("Jump",true);
            anim.SetBool("Run", false);
            anim.SetBool("Idle", false);
        }

        else
        {
            anim.SetBool("Jump", false);
        }



        // Tested with <= because a hit can push life below zero. The scene is loaded by name, so
        // GameOverMenu must exist under that name.
        if (life <= 0)
        {
            Application.LoadLevel("GameOverMenu");
        }
      
    }

    void PlayerInputs()
    {
        // When both directions are held, left wins because of the else-if. Setting localScale.x to
        // -scaleX or scaleX mirrors the sprite, so scaleX must stay positive for the two branches
        // to face opposite ways.
        if (Input.GetKey(KeyCode.Q) || Input.GetKey(KeyCode.LeftArrow))
        {

            this.transform.Translate(-speed * Time.deltaTime, 0f, 0f);
            transform.localScale = new Vector2(-scaleX, transform.localScale.y);
            shootLeft = true;
            shootRight = false;
            onMove = true;

        }

        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {

            this.transform.Translate(speed * Time.deltaTime, 0f, 0f);
            transform.localScale = new Vector2(scaleX, transform.localScale.y);
            shootLeft = false;
            shootRight = true;
            onMove = true;
        }

        else
        {
            onMove = false;
        }

        // A jump starts only on the press frame and only when vertical velocity is exactly 0. This
        // requires a Rigidbody2D on this object.
        if ((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Z)) && GetComponent<Rigidbody2D>().velocity.y == 0)
        {
           

            onJump = true;
           
        }

        // Fires once per press. A pool returns null when all its bullets are active, and then
        // nothing is placed. A returned bullet is already active with its direction set.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
        {
            if (isCSSBullet)
            {
                PlayerBullet bullet = pool.GetBullet();
                if (bullet != null)
                {
                    bullet.transform.position = muzzle.position;
                }
                
            }

            if (isHTMLBullet)
            {
                HTMLBullet htmlBullet = htmlPool.GetHTMLBullet();
                if (htmlBullet != null)
                {
                    htmlBullet.transform.position = muzzle.position;
                }
            }

            if (isJSBullet)
            {
                JSBullet jsBullet = jsPool.GetJSBullet();
                if (jsBullet != null)
                {
                    jsBullet.transform.position = muzzle.position;
                }
            }

            if (isJavaBullet)
            {
                JavaBullet javaBullet = javaPool.GetJavaBullet();
                if (javaBullet != null)
                {
                    javaBullet.transform.position = muzzle.position;
                }
            }

            if (isPHPBullet)
            {
                PHPBullet phpBullet = phpPool.GetPHPBullet();
                if (phpBullet != null)
                {
                    phpBullet.transform.position = muzzle.position;
                }
            }
        }

        // Selection needs canChooseBullet, which is set while inside an Ordi trigger, and also
        // Loic.chooseNow. Each S or Down press advances one entry.
        if (canChooseBullet)
        {
            if (Loic.chooseNow)
            {
                if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    if (i < bullets.Length)
                    {

                        // The picked object is matched by reference against entries 0 to 4, and if
                        // one object appears twice the earlier branch wins. Each branch raises one
                        // ammo flag, shows only that ammo's text and stores it in
                        // currentBulletTxt.
                        GameObject currentBul = bullets[i];

                        if (currentBul == bullets[0])
                        {
                            isCSSBullet = true;
                            isHTMLBullet = false;
                            isJavaBullet = false;
                            isJSBullet = false;
                            isPHPBullet = false;

                            cssBulletsTxt.gameObject.SetActive(true);
                            htmlBulletsTxt.gameObject.SetActive(false);
                            jsBulletsTxt.gameObject.SetActive(false);
                            javaBulletsTxt.gameObject.SetActive(false);
                            phpBulletsTxt.gameObject.SetActive(false);

                            currentBulletTxt = cssBulletsTxt;
                        }

                        else if (currentBul == bullets[1])
                        {
                            isHTMLBullet = true;
                            isCSSBullet = false;
                            isJavaBullet = false;
                            isJSBullet = false;
                            isPHPBullet = false;

                            cssBulletsTxt.gameObject.SetActive(false);
                            htmlBulletsTxt.gameObject.SetActive(true);
                            jsBulletsTxt.gameObject.SetActive(false);
                            javaBulletsTxt.gameObject.SetActive(false);
                            phpBulletsTxt.gameObject.SetActive(false);

                            currentBulletTxt = htmlBulletsTxt;
                        }

                        else if (currentBul == bullets[2])
                        {
                            isJavaBullet = true;
                            isCSSBullet = false;
                            isHTMLBullet = false;
                            isJSBullet = false;
                            isPHPBullet = false;

                            cssBulletsTxt.gameObject.SetActive(false);
                            htmlBulletsTxt.gameObject.SetActive(false);
                            jsBulletsTxt.gameObject.SetActive(false);
                            javaBulletsTxt.gameObject.SetActive(true);
                            phpBulletsTxt.gameObject.SetActive(false);

                            currentBulletTxt = javaBulletsTxt;
                        }

                        else if (currentBul == bullets[3])
                        {
                            isJSBullet = true;
                            isCSSBullet = false;
                            isHTMLBullet = false;
                            isJavaBullet = false;
                            isPHPBullet = false;

                            cssBulletsTxt.gameObject.SetActive(false);
                            htmlBulletsTxt.gameObject.SetActive(false);
                            jsBulletsTxt.gameObject.SetActive(true);
                            javaBulletsTxt.gameObject.SetActive(false);
                            phpBulletsTxt.gameObject.SetActive(false);

                            currentBulletTxt = jsBulletsTxt;
                        }

                        else if (currentBul == bullets[4])
                        {
                            isPHPBullet = true;
                            isCSSBullet = false;
                            isHTMLBullet = false;
                            isJavaBullet = false;
                            isJSBullet = false;

                            cssBulletsTxt.gameObject.SetActive(false);
                            htmlBulletsTxt.gameObject.SetActive(false);
                            jsBulletsTxt.gameObject.SetActive(false);
                            javaBulletsTxt.gameObject.SetActive(false);
                            phpBulletsTxt.gameObject.SetActive(true);

                            currentBulletTxt = phpBulletsTxt;
                        }
                    }

                    // Example with five entries: presses pick indexes 0, 1, 2, 3, 4 and then 0
                    // again, giving CSS, HTML, Java, JS, PHP, CSS.
                    i++;

                    if (i > bullets.Length - 1)
                    {
                        i = 0;
                    }


                }
            }
        }
        
        

        
    }

    void UpdateTime()
    {
        surviveTimerTxt.text = timeToSurvive.ToString();
    }

    /// <summary>
    /// Each Add method shifts its counter and refreshes the matching text, so the displayed value
    /// stays in step.
    /// </summary>
    void AddTime( int newTimeValue)
    {
        timeToSurvive += newTimeValue;

        UpdateTime();
    }

    void UpdateShieldTime()
    {
        shieldTimerTxt.text = shieldBonus.ToString();
    }

    void AddShieldTime(int newTimeValue)
    {
        shieldBonus += newTimeValue;

        UpdateShieldTime();
    }


    void UpdateDamageTime()
    {
        damageTimerTxt.text = damageBonus.ToString();
    }

    void AddDamageTime(int newTimeValue)
    {
        damageBonus += newTimeValue;

        UpdateDamageTime();
    }




    /// <summary>
    /// Counts real seconds while badChoise is set. Each time the accumulated deltaTime reaches 1,
    /// the countdown drops by one and the timer resets to 0, dropping the excess. Example: frames
    /// of 0.4 s reach 1.2 on the third frame, and that 0.2 is lost.
    /// </summary>
    void TryToSurvive()
    {
        if (badChoise == true)
        {
            surviveTimerTxt.gameObject.SetActive(true);
            surviveTimer += Time.deltaTime;


            if (surviveTimer >= 1)
            {
                timeToSurvive--;
                UpdateTime();
                
                surviveTimer = 0;
            }
        }
                    

        // Checked every frame, not only while badChoise is set. Reaching exactly 0 marks the
        // player a survivor, switches off both laser types through their static flags, hides the
        // timer and restores 50 for the next round.
        if (timeToSurvive == 0)
        {
            Loic.showPB = true;
            survivor = true;
            badChoise = false;
            surviveTimerTxt.gameObject.SetActive(false);
            Laser.isActive = false;
            ProtectLaser.isActive = false;

            timeToSurvive = 50;
        }
    }

    /// <summary>
    /// Both bonuses count down from 10, one step per accumulated second, so each lasts about 10
    /// seconds once its static flag is set. At 0 the flag clears, the icon and text hide, and the
    /// counter resets to 10.
    /// </summary>
    void LaserBonus()
    {
        if (Player.isBoosted == true)
        {
            damageTimerTxt.gameObject.SetActive(true);
            damageIcon.gameObject.SetActive(true);
            damageTimer += Time.deltaTime;

            if (damageTimer >= 1)
            {
                damageBonus--;
                UpdateDamageTime();

                damageTimer = 0;
            }

            if (damageBonus == 0)
            {
                Player.isBoosted = false;
                damageTimerTxt.gameObject.SetActive(false);
                damageIcon.gameObject.SetActive(false);
                damageBonus = 10;
            }
        }

        if (Player.isProtected == true)
        {
            shieldTimer += Time.deltaTime;
            shieldTimerTxt.gameObject.SetActive(true);
            shieldIcon.gameObject.SetActive(true);

            if (shieldTimer >= 1)
            {
                shieldBonus--;
                UpdateShieldTime();

                shieldTimer = 0;
            }

            if (shieldBonus == 0)
            {
                Player.isProtected = false;
                shieldTimerTxt.gameObject.SetActive(false);
                shieldIcon.gameObject.SetActive(false);
                shieldBonus = 10;
            }
        }
        
        
    }

    /// <summary>
    /// Any collision, not only ground contact, stops the jump's upward translation.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll2D)
    {
        onJump = false;
    }

    void OnTriggerEnter2D(Collider2D trigg2D)
    {

        // Selection opens only if Loic.chooseNow is already true when the Ordi trigger is entered.
        // currentBulletTxt is shown as it stands, so it must already reference a Text.
        if (trigg2D.gameObject.tag == "Ordi" && Loic.chooseNow)
        {
            currentBulletTxt.gameObject.SetActive(true);
            canChooseBullet = true;
        }


        // While isProtected, each laser and BasicBullet hit subtracts that class's lowDamage
        // instead of its damage. FollowBullet hits always subtract full damage.
        if (trigg2D.gameObject.tag == "DBLaser")
        {
            if (Player.isProtected == true)
            {
                life -= Laser.lowDamage;
            }
            else
            {
                life -= Laser.damage;
            }
        }

        if (trigg2D.gameObject.tag == "PBLaser")
        {
            if (Player.isProtected == true)
            {
                life -= ProtectLaser.lowDamage;
            }

            else
            {
                life -= ProtectLaser.damage;
            }
        }


        if (trigg2D.gameObject.tag == "BasicBullet")
        {
            if (Player.isProtected == true)
            {
                life -= BasicBullet.lowDamage;
            } else
            {
                life -= BasicBullet.damage;
            }
        }

        if (trigg2D.gameObject.tag == "FollowBullet")
        {
            life -= FollowBullet.damage;
        }

        

    }


    /// <summary>
    /// Leaving an Ordi trigger hides every ammo text and closes selection, but the chosen ammo flag
    /// stays set.
    /// </summary>
    void OnTriggerExit2D(Collider2D triggExit2D)
    {
        if (triggExit2D.gameObject.tag == "Ordi")
        {
            
           cssBulletsTxt.gameObject.SetActive(false);
           htmlBulletsTxt.gameObject.SetActive(false);
           jsBulletsTxt.gameObject.SetActive(false);
           javaBulletsTxt.gameObject.SetActive(false);
           phpBulletsTxt.gameObject.SetActive(false);
           canChooseBullet = false;
            


        }
    }
}
