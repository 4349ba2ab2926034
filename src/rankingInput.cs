/*
 * Saves the result of a game with PlayerPrefs and GameLogig.clientes. onNameEnter keeps a single
 * best name and score, then loads the gameover scene. onNameEnter2 merges the new result into a
 * five-entry table stored under rangName0-4 and score0-4, then hides the input field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class rankingInput : MonoBehaviour
{

    public GameObject ifield;
    private class NameScore
    {
        public string name;
        public int score;
        public NameScore(string _name, int _score)
        {
            name = _name;
            score = _score;
        }
    }
    public void onNameEnter(string name)
    {

        // A null or empty name saves nothing and leaves the scene unchanged.
        if (string.IsNullOrEmpty(name)) return;
        
        int scoreAnter = PlayerPrefs.GetInt("score", 0);
        // The comparison is strictly greater, so a tie keeps the earlier name.
        if(GameLogig.clientes > scoreAnter)
        {
            PlayerPrefs.SetString("rangName", name);
            PlayerPrefs.SetInt("score", GameLogig.clientes);
        }
        SceneManager.LoadScene("gameover");
    }

    public void onNameEnter2 (string name)
    {

        bool insertado = false;
        List<NameScore> ns = new List<NameScore>();
        // Example: stored scores 9,7,5,3,1 with clientes 5 give the list 9,7,5(new),5,3,1. If the
        // score is below all five, nothing is inserted.
        for (int i = 0; i < 5; i++)
        {
            int oldScore = PlayerPrefs.GetInt("score" + i, 0);
            // With a tie the new entry goes above the old one; insertado stops a second insertion.
            if (GameLogig.clientes >= oldScore && !insertado)
            {
               ns.Add(new NameScore(name, GameLogig.clientes));
               insertado = true;
            }
            ns.Add(new NameScore(PlayerPrefs.GetString("rangName" + i, string.Empty), oldScore));
        }

        // The list has six entries after an insertion and five otherwise; only the first five are
        // written, so the old fifth entry drops off.
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetInt("score" + i, ns[i].score);
            PlayerPrefs.SetString("rangName" + i, ns[i].name);
        }   
        ifield.SetActive(false);
    }
}
