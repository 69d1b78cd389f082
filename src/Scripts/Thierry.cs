/*
 * Makes this character periodically rise from below, show a dialogue and question, then sink back.
 * spawnSelf decides when a rise starts. Update moves it up while canMove and shows the UI once it
 * is high enough. After five seconds of isActive it hides the UI and moves down until it reaches
 * spawnPoint. isActive is static, so every script reads the same value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Thierry : MonoBehaviour
{
    public Image dialogue;
    public Text question;

    public Transform spawnPoint;

    [SerializeField] float spawnTimer;
    [SerializeField] float activeTimer;
    [SerializeField] bool canMove;
    [SerializeField] bool lunchTimer;
    [SerializeField] bool goBack;

    public static bool isActive;

    public float speed = 5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        spawnSelf();

        if (isActive)
        {
            activeTimer += Time.deltaTime;

            // The five seconds run from the start of the rise, because spawnSelf sets isActive and
            // canMove together.
            if (activeTimer >= 5)
            {
                isActive = false;
                goBack = true;
                dialogue.gameObject.SetActive(false);
                question.gameObject.SetActive(false);
                activeTimer = 0;
            }
        }

        if(goBack)
        {
            this.transform.Translate(0, -speed * Time.deltaTime, 0);
        }

        // Stops the descent once it reaches the spawn height.
        if( transform.position.y <= spawnPoint.position.y)
        {
            goBack = false;
        }

        if (canMove)
        {
            transform.Translate(0, speed * Time.deltaTime, 0);
        }

        // Rising stops at this fixed height and the UI is shown. The check runs every frame, not
        // only while rising.
        if (transform.position.y >= -4.39f)
        {
            canMove = false;
            dialogue.gameObject.SetActive(true);
            question.gameObject.SetActive(true);
        }

        
    }

    void spawnSelf()
    {
        // With int bounds Random.Range excludes the upper one, so r is 0 or 1 and r < 1 is a 50%
        // chance. One roll counts per 30 accumulated seconds, and the timer resets whatever the
        // result. While Loic.showPB is set, the timer is held at 0.
        int r = Random.Range(0, 2);

        spawnTimer += Time.deltaTime;

        if(!Loic.showPB)
        {
            if (spawnTimer >= 30)
            {
                if (r < 1)
                {
                    canMove = true;
                    isActive = true;
                    spawnTimer = 0;
                }
                else
                {
                    spawnTimer = 0;
                }
            }
        }
        else
        {
            spawnTimer = 0;
        }
        
        
        
    }

    
}
