/*
 * Clicking this object disables the assigned text and deactivates the assigned panel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class mostrarInstrucciones : MonoBehaviour {
    public Text texto;
    public GameObject papiro;

    void OnMouseDown()
    {
        Debug.Log("pulsado boton instrucciones");
        texto.enabled = false;
        papiro.SetActive(false);
    }
}
