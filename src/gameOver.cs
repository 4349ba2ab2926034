using UnityEngine;

/// <summary>
/// Empty behaviour for the game-over scene.
/// </summary>
public class gameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
