using UnityEngine;


/// <summary>
/// Has no behaviour of its own; the UIScoring field on UIManager is a separate GameObject
/// reference.
/// </summary>
public class UIScoring : MonoBehaviour 
{
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
}
