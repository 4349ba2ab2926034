using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Temporizador : MonoBehaviour {

    public Text tiempo;
    /// <summary>
    /// Seconds remaining; the label shows the value truncated toward zero.
    /// </summary>
    public float timeLeft = 0.1f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        timeLeft = timeLeft - Time.deltaTime;
        tiempo.text = "Time: " + (int)timeLeft;
        // When time runs out the game jumps to the game-over scene.
        if(timeLeft < 0)
        {
            SceneManager.LoadScene("gameOver");
        }
		
	}
}
