/*
 * Clicking this object reloads the main scene, and GameLogig.Start then resets clientes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class codigoRetry : MonoBehaviour
{
    void OnMouseDown()
    {
        Debug.Log("pulsado boton menu");
        SceneManager.LoadScene("main");
    }
}
