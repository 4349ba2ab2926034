/*
 * Provides one lazily created music player. The first read of Instance builds a GameObject that
 * carries an AudioSource and this component. Play then swaps the clip on that shared static source
 * and starts it.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    private static MusicManager instance;
    private static AudioSource audioSource;

    public static MusicManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Crear dinámicamente el objeto asociado
                audioSource = new GameObject("MusicManager").AddComponent<AudioSource>();
                instance = audioSource.gameObject.AddComponent<MusicManager>(); 
                }
            return instance;
        }
    }

    /// <summary>
    /// Relies on the static source that Instance creates.
    /// </summary>
    public void Play(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }
}
