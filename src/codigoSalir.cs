/*
 * Clicking this object quits the application; Unity ignores the quit inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class codigoSalir : MonoBehaviour {
    void OnMouseDown()
    {
        Debug.Log("pulsado salir desde menu principal");
        Application.Quit();
    }
}
