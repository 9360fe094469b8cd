using UnityEngine;

public class uimode : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// The play-screen score label is hidden on start and then on every frame, so anything that
		// turns it back on is undone by the next frame.
		if(GameObject.Find("GUI/UI_PlayScreen/Score"))
			GameObject.Find("GUI/UI_PlayScreen/Score").SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find("GUI/UI_PlayScreen/Score"))
			GameObject.Find("GUI/UI_PlayScreen/Score").SetActive(false);
	}
}
