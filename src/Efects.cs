/*
 * Spawns short-lived particle effects: Explosion clones the smokeEffect prefab at a given position
 * and plays it. The clone is destroyed once its start lifetime has passed, so callers such as
 * GameLogig never have to clean it up.
 */
using System.Xml.Serialization;
using UnityEngine;

public class Efects : MonoBehaviour
{
    public ParticleSystem smokeEffect;

    ParticleSystem instantiate(ParticleSystem prefab, Vector3 position)
    {
        ParticleSystem newParticleSystem = Instantiate(prefab, position, Quaternion.identity);
        newParticleSystem.Play();
        Destroy(newParticleSystem.gameObject, newParticleSystem.startLifetime);

        return newParticleSystem;

    }
    public void Explosion(Vector3 position)
    {
        instantiate(smokeEffect, position);
        Debug.Log("Entra");
    }

    void Awake () {
        
	}
	
}
