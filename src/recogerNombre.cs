/*
 * Holds a static string and a method that reads the saved score as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class recogerNombre : MonoBehaviour {
    public static string t;
    
        void comparar (string t)
    {
        string scoreNow = PlayerPrefs.GetInt("score").ToString();

    }
}
