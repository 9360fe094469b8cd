/*
 * A behaviour whose Start and Update hooks are empty, so attaching it has no effect.
 */
using UnityEngine;

public class Adscript : MonoBehaviour {
void Start () {
	}
	void Update () {
	}
}
