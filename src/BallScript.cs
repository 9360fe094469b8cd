/*
 * Runs the life of one pooled basketball, from basket scoring to floor contact and despawn, and
 * holds the scores and mode flags that other scripts share. Scoring happens in OnTriggerEnter when
 * the ball passes through the net. The first floor contact in OnCollisionEnter then settles the
 * shot as a miss or a made basket and returns the ball to the "Ball" pool one second later. The
 * static fields outlive any single ball, so these counts carry across every throw in a level.
 */
using UnityEngine;
using System.Collections;

public class BallScript : MonoBehaviour
{
    /// <summary>
    /// LevelNumber, isReady, BallLeft and scoreCount are static and shared by every ball. isReady
    /// gates BasketBallPlayer2.OnSwipe, BallLeft starts at 5 lives, and scoreCount is the running
    /// total.
    /// </summary>
    public static int LevelNumber = 1;
    public static bool isReady = true;
    public static int BallLeft = 5;
    public static int scoreCount;
    public int scoreToBeUploadedFor5Lives;
    public static BallScript instance;

    bool timeToCountScore;
    public int score;

    bool isCollidedToFloor;
    bool basket;

    public bool itsTimeToCountScoreCount = false;
    public bool flag = true;

    public GameObject ParticleEffect;
    public GameObject OriginalScore;
    public GameObject TndScore;
    private Vector3 OriginalScorePos;
    private Vector3 TndScorePos;

    // Use this for initialization
    void Start()
    {
        instance = this;
        itsTimeToCountScoreCount = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the static counters into instance fields each frame, so the current values show
        // on this component.
        score = BallLeft;
        scoreToBeUploadedFor5Lives = scoreCount;
    }

    /// <summary>
    /// Clears the per-ball flags so that a ball reused from the pool scores and counts its floor
    /// hit afresh.
    /// </summary>
    void OnSpawned()
    {
        flag = true;
        isCollidedToFloor = false;
        basket = false;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Any contact at all, not only the floor, sets isReady and allows the next swipe, which
        // OnSwipe cleared when it threw.
        isReady = true;
        // Only the first floor touch counts, so bounces after it change nothing.
        if (collision.collider.tag.Equals("Floor") && !isCollidedToFloor)
        {
            if (!basket)
            {
                GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playMissSound();

                // The game modes are PlayerPrefs strings that read "Selected" when active. In
                // lives mode a miss costs one of BallLeft.
                if (PlayerPrefs.GetString("LivesRemain") == "Selected")
                {
                    BallLeft--;
                    itsTimeToCountScoreCount = true;
                }

                // In the one-miss mode any miss ends the game at once.
                if (PlayerPrefs.GetString("UmissUloose") == "Selected")
                {
                    BasketBallPlayer2.isGameOver = true;
                    StartCoroutine(MakeTouchDisable());
                    
                }

                // Losing the last life ends the game. For example, five misses in lives mode take
                // BallLeft from 5 to 0.
                if (BallLeft == 0)
                {
                    BasketBallPlayer2.isGameOver = true;
                    StartCoroutine(MakeTouchDisable());
                }
            }

            else if (basket && PlayerPrefs.GetString("LivesRemain") == "Selected")
            {
                // In lives mode the scoring panel shows the score on landing; the net has already
                // added the basket's points.
                GameObject.Find("GUI/UI_Scoring/Score/ScoreNo").GetComponent<TextMesh>().text = scoreCount.ToString();
            }
            isCollidedToFloor = true;
            StartCoroutine(DestroyBall(1f));

        }

    }

    /// <summary>
    /// Turns off the collider of the object tagged "TouchInput", which stops further swipe input
    /// once the game is over.
    /// </summary>
    IEnumerator MakeTouchDisable()
    {
        if (GameObject.FindWithTag("TouchInput") != null)
        {
            GameObject Obj = GameObject.FindWithTag("TouchInput");
            Obj.GetComponent<BoxCollider>().enabled = false;
            yield return new WaitForSeconds(0.5f);
        }

    }

    /// <summary>
    /// Entering the net counts as a basket. It also asks BasketBallPlayer2 to move to its next spot
    /// and marks the ball so its later floor hit is not read as a miss.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (other.tag.Equals("Net"))
        {
            GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playHitSound();
            BasketBallPlayer2.instance.changePlayerPos = true;
            Instantiate(ParticleEffect,transform.position,transform.rotation);
            basket = true;

            // The player tagged "BasketBallPlayer1" takes priority. The player tagged
            // "BasketBallPlayer2" is checked only when the first is absent.
            if (GameObject.FindWithTag("BasketBallPlayer1") != null)
            {
                GameObject player = GameObject.FindWithTag("BasketBallPlayer1");

                // The points come from the player's local Y angle, which Unity reports in the
                // range 0–360. An angle of 15 gives 2 points, while 0, 45, or a slight left turn
                // that reads as 350 each give 3.
                if (player.transform.localEulerAngles.y > 0)
                {
                    if (player.transform.localEulerAngles.y < 30)
                    {
                        scoreCount += 2;
                    }
                    else
                    {
                        scoreCount += 3;
                    }
                }
                else
                {
                    scoreCount += 3;
                }

            }
            else if (GameObject.FindWithTag("BasketBallPlayer2") != null)
            {
                GameObject player = GameObject.FindWithTag("BasketBallPlayer2");

                if (player.transform.localEulerAngles.y > 0)
                {
                    if (player.transform.localEulerAngles.y < 30)
                    {
                        scoreCount += 2;
                    }
                    else
                    {
                        scoreCount += 3;
                    }
                }
                else
                {
                    scoreCount += 3;
                }
            }

            // The tutorial completes when the total reaches 20, also when a basket takes it from 19
            // to 22.
            if (PlayerPrefs.GetString("Tutorial") == "Selected")
            {
                if (scoreCount >= 20)
                {
                    UIManager.TutorialComplete = true;
                }

            }

        }
    }


    /// <summary>
    /// Waits the given seconds, then returns this ball to the "Ball" pool, where OnSpawned resets
    /// it for reuse.
    /// </summary>
    IEnumerator DestroyBall(float time)
    {
        yield return new WaitForSeconds(time);
        PoolManager.Pools["Ball"].Despawn(transform);
    }




}
