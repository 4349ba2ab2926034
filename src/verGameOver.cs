/*
 * Clicking this object logs the press and loads the scene named gameover.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class verGameOver : MonoBehaviour {
    void OnMouseDown()
    {
        Debug.Log("pulsado boton mostrar pantalla final");
        SceneManager.LoadScene("gameover");
    }
}
