/*
 * A trigger volume that, on every physics step the player stays inside, moves the player to the
 * Respawn-tagged object's position and calls Muere on its PlayerStats.
 */
using UnityEngine;

public class KillZone : MonoBehaviour
{
    public GameObject inicio;
    Transform respawn;
    void Start()
    {
        inicio = GameObject.FindGameObjectWithTag("Respawn");
        respawn = inicio.transform;
    }
    private void OnTriggerStay(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            other.transform.position = respawn.position;
            other.GetComponent<PlayerStats>().Muere();
        }
    }
}
