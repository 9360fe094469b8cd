/*
 * Publishes its transform as Global.TARGET in Awake, before scripts read it in Start.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    void Awake()
    {
        Global.TARGET = transform;
    }


}
