using UnityEngine;

/// <summary>
/// Hides the play and scoring UI at scene start. Either object is skipped if it is not found.
/// </summary>
public class Levelfalse : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(GameObject.Find("GUI/UI_PlayScreen")!=null)
		{
			GameObject.Find("GUI/UI_PlayScreen").SetActive(false);
		}

		if(GameObject.Find("GUI/UI_Scoring")!=null)
		{
			GameObject.Find("GUI/UI_Scoring").SetActive(false);
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
