/*
 * Clicking this object enables the credits text, shows its backing panel and fills the text with
 * the credits list.
 */
using UnityEngine;
using UnityEngine.UI;

public class mostraCreditos : MonoBehaviour {
    public Text texto;
    public GameObject papiro;

    void OnMouseDown()
    {
        texto.enabled = true;
        papiro.SetActive(true);
        Debug.Log("pulsado boton credito");
        texto.text = "Programadores\nAna Ejemplo\nLuis Muestra\nGráficas\nEva Prueba & Juan Modelo\nCompositor\nPedro Ficticio";
    }
}
