/*
 * Fires the player's animator triggers by name hash. The animator sits in a static, so the newest
 * instance's animator serves every call.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public static Test Instance;
    static Animator thisAnimator;

    private int Idle;
    private int takeAim;
    private int Shoot;

    void Awake()
    {
        Instance = this;
        thisAnimator = GetComponent<Animator>();
    }

    void Start()
    {
        // The hashes are set in Start, so a trigger call made before Start passes hash 0.
        Idle = Animator.StringToHash("Idle");
        takeAim = Animator.StringToHash("TakeAim");
        Shoot = Animator.StringToHash("Shoot");
    }


    void Update()
    {
    }

    public void OnIdle()
    {
        thisAnimator.SetTrigger(Idle);
    }

    public void OnTakeAim()
    {
        thisAnimator.SetTrigger(takeAim);
    }

    public void OnShoot()
    {
        thisAnimator.SetTrigger(Shoot);
    }

}
