/*
 * Spawns the level's first ball and keeps the on-screen counters current. The timed mode counts
 * down and ends the game when time runs out.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour
{
    public TextMesh BallLeft;
    public TextMesh TimerControl;
    public static float timer;
    public static float t;

    private bool onetime;
    public static Transform currentBall;
    public Transform ballRef;


    void Awake()
    {
        onetime = true;
        
        UIManager.scorePosted = false;
        // BasketBallPlayer2.Start takes this ball through the static currentBall.
        currentBall = PoolManager.Pools["Ball"].Spawn(ballRef, Vector3.zero, Quaternion.identity);
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

	void Update()
    {

        if (PlayerPrefs.GetString("UnderMin") == "Selected")
        {
            // t is the start time and timer the length. With timer 60 and 12.7 s gone, the display
            // reads "47", because the cast truncates.
            if (Time.time - t < timer)
            {
                TimerControl.text = ((int)(timer - (Time.time - t))).ToString();
            }
        }
        // Once time is up, this check stays true, so game over and the touch disable repeat every
        // frame.
        if (Time.time - t >= timer && PlayerPrefs.GetString("UnderMin") == "Selected")
        {
            onetime = false;
            BasketBallPlayer2.isGameOver = true;
            StartCoroutine(MakeTouchDisable());
        }

        // In lives mode the same label shows the balls left, otherwise it shows the score.
        if (PlayerPrefs.GetString("LivesRemain") == "Selected")
        {
            BallLeft.text = BallScript.BallLeft.ToString();
        }

        else
        {
            BallLeft.text = BallScript.scoreCount.ToString();
        }
    }

    IEnumerator MakeTouchDisable()
    {
        if (GameObject.FindWithTag("TouchInput") != null)
        {
            GameObject Obj = GameObject.FindWithTag("TouchInput");
            Obj.GetComponent<BoxCollider>().enabled = false;
            yield return new WaitForSeconds(0.5f);
        }
    }
}
