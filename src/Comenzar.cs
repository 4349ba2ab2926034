/*
 * Clicking this object's collider logs the press and loads the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Comenzar : MonoBehaviour {
    void OnMouseDown() {
        Debug.Log("pulsado boton comenzar");
        SceneManager.LoadScene("main");
    }
}
