/*
 * Once Start runs, its GameObject is kept alive when new scenes load.
 */
using UnityEngine;

public class Dontdestroy : MonoBehaviour {
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	
	}
}
