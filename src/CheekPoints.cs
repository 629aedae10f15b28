/*
 * A checkpoint trigger that, on the player's first entry, makes RespawnPoint the player's start
 * position, grants a life and stops its particle effect.
 */
using UnityEngine;

public class CheekPoints : MonoBehaviour
{
    public bool alcanzado;
    public Transform RespawnPoint;
    public ParticleSystem particula;
    void Start()
    {
        particula = GetComponentInChildren<ParticleSystem>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        // alcanzado makes the checkpoint one-shot, so entering again gives no extra lives.
        if (other.CompareTag("Player")&&!alcanzado)
        {
            other.GetComponent<PlayerStats>().InicioPos = RespawnPoint;
            other.GetComponent<PlayerStats>().GanarVida();
            particula.Stop();
            alcanzado = true;
        }
    }
}
