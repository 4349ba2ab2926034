/*
 * Marks a prefab with the keyboard key the player presses to choose it.
 */
using UnityEngine;

public class item : MonoBehaviour
{
    public KeyCode key;
}
