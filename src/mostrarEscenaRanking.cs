/*
 * Clicking this object shows the ranking text and panel and fills them from the five saved slots.
 * Each line gives position, name and score, and a missing slot reads as an empty name and 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class mostrarEscenaRanking : MonoBehaviour {
    public Text ranking;
    public GameObject papiro;
    public string textRang;

    void OnMouseDown()
    {
        ranking.enabled = true;
        papiro.SetActive(true);
        Debug.Log("pulsado boton ranking");
        textRang = string.Empty;
        for (int i = 0; i < 5; i++)
        {
            // Reads the same keys that rankingInput.onNameEnter2 writes, for example "1 name  9".
            textRang += (i + 1) + " " + PlayerPrefs.GetString("rangName" + i) + "  " + PlayerPrefs.GetInt("score"+i) + "\n";
        }
        ranking.text = textRang;
    }
}
