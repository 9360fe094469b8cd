/*
 * Moves the game camera. The Reset overloads snap it behind the shooter or the hoop. Follow and
 * SmoothFollow start coroutines that ramp targetPos and smoothDamp, which LateUpdate eases the
 * camera toward while follow is set. Any Reset stops that motion.
 */
using UnityEngine;
using System.Collections;

public class MyCamera : MonoBehaviour
{
    public static MyCamera instance;
    private Transform target;
    private Vector3 targetPos;
    private bool follow = false;
    private Transform mTrans;
    private float speed = 8f;

    private float smoothDamp = .5f;

    private void Awake()
    {
        instance = this;
        mTrans = transform;
    }

    // Use this for initialization
    void Start()
    {
        target = Global.TARGET;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {
        if (!follow)
        {
            return;
        }
        Vector3 dir = target.position - mTrans.position;
        Quaternion desiredRotation = Quaternion.LookRotation(dir);
        // The rotation factor is speed × deltaTime, about 0.13 at 60 fps, and is clamped to at
        // most 1 so a slow frame cannot overshoot.
        mTrans.rotation = Quaternion.Slerp(mTrans.rotation, desiredRotation,
                Mathf.Clamp01(speed * Time.deltaTime));

        // Moves only the part of the remaining distance set by smoothDamp times deltaTime, so the
        // camera eases in rather than snapping.
        mTrans.position = Vector3.Lerp(mTrans.position, targetPos, Time.deltaTime * smoothDamp);
    }

    public void Reset()
    {
        follow = false;
        StopAllCoroutines();
        mTrans.LookAt(Global.TARGET);
        // Steps 6 units back and 1 up from the look direction, then looks at the target again.
        mTrans.position -= mTrans.rotation * Vector3.forward * 6f;
        mTrans.position -= mTrans.rotation * -Vector3.up * 1f;
        mTrans.LookAt(Global.TARGET);
        if (Global.POWER_SLIDER)
        {
            Global.POWER_SLIDER.sliderValue = 0;
        }
    }

    public void Reset(Vector3 position)
    {
        follow = false;
        StopAllCoroutines();
        mTrans.position = position;

        mTrans.LookAt(Global.TARGET);
        // Steps 14 back, 0.8 right and 1 down. The second LookAt keeps the hoop centred after
        // these offsets.
        mTrans.position -=  mTrans.rotation * Vector3.forward * 14f;
        mTrans.position -=  mTrans.rotation * -Vector3.right * 0.4f; 
        mTrans.position -= mTrans.rotation * -Vector3.up * - 1f;
        mTrans.position -= mTrans.rotation * -Vector3.right * 0.4f; 
        mTrans.LookAt(Global.TARGET);
        if (Global.POWER_SLIDER)
        {
            Global.POWER_SLIDER.sliderValue = 0;
        }

    }


    /// <summary>
    /// ShakeIt is stopped by name because Shake starts it by name.
    /// </summary>
    public void Follow()
    {
        StopCoroutine("ShakeIt");

        targetPos = mTrans.position;
        // smoothDamp rises from 1 to 2 over half a second, while the aim height drops from 10
        // above the camera back to its own level.
        StartCoroutine(Smooth(1f, 2f, 0.5f));
        StartCoroutine(SmoothPos(targetPos.y + 10f, targetPos.y, 0.5f));
        follow = true;
    }

    public void SmoothFollow()
    {
        // Follow starts its ramps by enumerator, which a stop by name does not reach.
        StopAllCoroutines();

        targetPos = Global.TARGET.position;
        // SmoothPos sets targetPos.y outright, from 25 down to −10 over 5 s, so the added 25 only
        // sets the starting height.
        targetPos.y += 25f;
        StartCoroutine(Smooth(0.6f, 0.3f, 5f));
        StartCoroutine(SmoothPos(25f, -10f, 5f));
        follow = true;
    }

    IEnumerator Smooth(float frm, float to, float time)
    {
        float i = 0;
        float rate = 1 / time;
        // i grows by deltaTime/time and may pass 1. Mathf.Lerp clamps its factor, so the last
        // value is always exactly `to`.
        while (i < 1)
        {
            i += rate * Time.deltaTime;
            smoothDamp = Mathf.Lerp(frm, to, i);
            yield return 0;
        }
    }

    IEnumerator SmoothPos(float frm, float to, float time)
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1)
        {
            i += rate * Time.deltaTime;
            targetPos.y = Mathf.Lerp(frm, to, i);
            yield return 0;
        }
    }

    public void Shake()
    {
        StopCoroutine("ShakeIt");

        // GetInt returns 0 when the key is unset, so by default the device vibrates if it can.
        if (PlayerPrefs.GetInt("Vibration") == 0 && SystemInfo.supportsVibration)
        {
            Handheld.Vibrate();
        }

        StartCoroutine("ShakeIt");

    }

    IEnumerator ShakeIt()
    {
        float shakeVal = 0.05f;
        float rate = 2.0f;
        float i = 0;
        while (i < 1)
        {
            i += rate * Time.deltaTime;
            // With rate 2 it runs about 0.5 s. Each frame adds up to ±0.05 on every axis, and the
            // jitter accumulates rather than returning to the start.
            mTrans.position = new Vector3(mTrans.position.x + Random.Range(-shakeVal, shakeVal),
                    mTrans.position.y + Random.Range(-shakeVal, shakeVal),
                    mTrans.position.z + Random.Range(-shakeVal, shakeVal));
            yield return 0;
        }
    }
}
