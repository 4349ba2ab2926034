using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a text reference for the ranking; no behaviour yet.
/// </summary>
public class RankingLogin : MonoBehaviour {

    public Text ranking;
    // Use this for initialization
    void Start () {
    }

    
}
