/*
 * Drives the shooting player: it places the player on a cycle of court spots, holds the ball in
 * hand, and throws it after each swipe. OnSwipe runs only while BallScript.isReady is set. It
 * calls ShootTheBall, which releases the ball 0.3 s later through Detach with a velocity from
 * GetVelocity and spawns a fresh ball in hand after 1 s through GenerateBall. isParented decides
 * whether Update keeps the ball pinned to the hand, and BallScript sets changePlayerPos on a
 * basket so that Update moves the player.
 */
using UnityEngine;
using System.Collections;

public class BasketBallPlayer2 : MonoBehaviour
{
    public Transform initialBallTransform;
    private Transform currentBall;
    public Transform Target;
    private bool isParented = true;

    public static BasketBallPlayer2 instance;

    public static bool isGameOver;

    private float shootPower;
    private float rightAngle;
    public bool changePlayerPos;

    /// <summary>
    /// Needs at least five entries, because the index runs through 0 to 4.
    /// </summary>
    public Transform[] BBPlayerPositions;

    private int difficultyIncrementor;

    private Animation playerAnimation;

    public UISlider powerSlider;

    public Transform ballRef;

    void Start()
    {
        BallScript.isReady = true;
        // Takes the ball that LevelManager.Awake spawned. This relies on Awake having run before
        // this Start.
        currentBall = LevelManager.currentBall;

        changePlayerPos = true;
        instance = this;
        isGameOver = false;

        Global.POWER_SLIDER = powerSlider;
    }

    /// <summary>
    /// Subscribes to swipes only while enabled and unsubscribes when disabled, so that a disabled
    /// player takes no shots.
    /// </summary>
    void OnEnable()
    {
        TouchInput.onSwipe += OnSwipe;
    }

    void OnDisable()
    {
        TouchInput.onSwipe -= OnSwipe;
    }

    void Update()
    {
        if (changePlayerPos)
        {
            // Moves the player to the current spot, then shifts that spot's marker in its own
            // space for the next visit. Spot 0 moves back 1 unit, odd spots move 2.5 right and
            // even spots 2.5 left, so each spot grows harder on every pass through the cycle.
            transform.position = BBPlayerPositions[difficultyIncrementor].position;
            if (difficultyIncrementor == 0)
            {
                BBPlayerPositions[difficultyIncrementor].Translate(0, 0, -1);
                Debug.Log("1st One");
            }
            else if (difficultyIncrementor % 2 != 0)
            {
                BBPlayerPositions[difficultyIncrementor].Translate(2.5f, 0f, 0f);
                Debug.Log("2nd One");
            }
            else
            {
                BBPlayerPositions[difficultyIncrementor].Translate(-2.5f, 0f, 0f);
                Debug.Log("3rd One");
            }
			
            difficultyIncrementor++;
			
            if (difficultyIncrementor == 5)
            {
                difficultyIncrementor = 0;
            }
            changePlayerPos = false;
            // Places the camera 7 units above the new spot.
            MyCamera.instance.Reset(new Vector3(transform.position.x, transform.position.y + 7f, transform.position.z));
            Debug.Log("pos: " + BBPlayerPositions[difficultyIncrementor].localPosition);
        }
        transform.LookAt(Target);

        if (!isParented)
        {
            return;
        }

        // While the ball is held, it is pinned to the hand point every frame.
        currentBall.position = initialBallTransform.position;
    }

    /// <summary>
    /// Finds the launch velocity from a base elevation, the swipe power (1 is a perfect swipe) and
    /// the sideways error. With power 1.1, angle 50 loses 5 to become 45. It then loses another 20
    /// because 1.1 lies outside 0.95–1.03, and the clamp brings it back to 45. Sideways error
    /// reduces the angle by its fraction, so 0.2 turns 50 into 40 before the clamp.
    /// </summary>
    private Vector3 GetVelocity(Transform currentTransform, Transform target, float angle)
    {
        float perAngle = angle * Mathf.Abs(shootPower - 1f);
        Vector3 toTarget = target.position - currentTransform.position;
        float x = toTarget.magnitude;
        angle -= perAngle;

        angle -= angle * Mathf.Abs(rightAngle);

        if (shootPower > 1.03f || shootPower < 0.95f)
        {
            angle -= 20f;
        }

        angle = Mathf.Clamp(angle, 45f, 50f);
        float y = toTarget.y + 0.3f;
        float radAngle = angle * Mathf.Deg2Rad;
        // Lengthens the range by the height difference and sets the aim's vertical component so
        // the direction rises at the chosen angle.
        x += y / Mathf.Tan(radAngle);
        toTarget.y = x * Mathf.Tan(radAngle);

        // Sideways errors above 0.1 bend the aim. A wide offset (|x| > 1) is scaled by half the
        // error, with the sign set by the shooter's side of the court, while a small offset is
        // pushed by 6 × error.
        if (rightAngle > 0.1 || rightAngle < -0.1)
        {
            if (toTarget.x > 1 || toTarget.x < -1)
            {
                toTarget.x += currentTransform.position.x > 0 ? toTarget.x * -rightAngle * 0.5f : toTarget.x * rightAngle * 0.5f;
            }
            else
            {
                toTarget.x += 6f * rightAngle;
            }
        }

        // This is the projectile range formula, v = sqrt(R·g / sin 2θ). At 50° it adds 50/45 −
        // 0.75 ≈ 0.36.
        float s = Mathf.Sqrt(Mathf.Abs(x * Physics.gravity.y)/Mathf.Sin(2 * radAngle));
        if (angle > 45f)
        {
            s += angle / 45f - 0.75f;
        }

        // A power well off target (outside 0.9–1.08) changes the speed by 40% of its error, so 1.1
        // gives +4%. A near-perfect power changes it by only 5% of its error.
        if (shootPower > 1.08f || shootPower < 0.9f)
        {
            s += s * 0.4f * (shootPower - 1f);
        }
        else
        {
            s += s * 0.05f * (shootPower - 1f);
        }

        return s * toTarget.normalized;
    }

    private void ShootTheBall(float shootPower, float rightAngle)
    {
        // Swiping stays blocked until GenerateBall puts a new ball in hand.
        Global.CAN_SWIPE = false;

        // Stored for GetVelocity, which Detach calls 0.3 s later.
        this.shootPower = shootPower;
        this.rightAngle = rightAngle;

        GetComponent<Animator>().SetBool("takeAim", true);

        StartCoroutine(Detach());

        MyCamera.instance.Follow();

        Invoke("GenerateBall", 1f);
    }

    private void GenerateBall()
    {
        GetComponent<Animator>().SetBool("takeAim", false);
        Global.CAN_SWIPE = true;
        // The new ball is kinematic and parented until the next Detach, so it stays still in the
        // hand.
        Transform ball = PoolManager.Pools["Ball"].Spawn(ballRef, initialBallTransform.position, Quaternion.identity);
        isParented = true;
        currentBall = ball;
        currentBall.rigidbody.isKinematic = true;
        currentBall.position = initialBallTransform.position;

        MyCamera.instance.Reset(new Vector3(transform.position.x, transform.position.y + 7f, transform.position.z));
    }

    private void OnSwipe(float shootPower, float rightAngle)
    {
        if (BallScript.isReady)
        {
            ShootTheBall(shootPower, rightAngle);
            Global.CAN_SWIPE = false;
            BallScript.isReady = false;
        }

    }

    /// <summary>
    /// Stops pinning the ball and hands it to physics. It sets the ball 6 units above and 0.25
    /// ahead of the player, then launches it at Global.TARGET with a base angle of 50° and a spin.
    /// </summary>
    public IEnumerator Detach()
    {
        yield return new WaitForSeconds(0.3f);
        isParented = false;
        currentBall.rigidbody.isKinematic = false;
        currentBall.position = transform.position + transform.forward * 0.25f + transform.up * 6f;
        currentBall.rigidbody.velocity = GetVelocity(currentBall, Global.TARGET, 50f);
        currentBall.rigidbody.AddTorque(-1f, 0f, -1f, ForceMode.Impulse);
    }

}
