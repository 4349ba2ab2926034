/*
 * Clicking this object logs the press and loads the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class codigoMenu : MonoBehaviour {
    void OnMouseDown()
    {
        Debug.Log("pulsado boton menu");
        SceneManager.LoadScene("menu");
    }
}
