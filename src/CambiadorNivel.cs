/*
 * A level-exit trigger that raises termino when the player enters. LvlManager polls this flag to
 * finish the level and clears it again when a new level is generated.
 */
using UnityEngine;

public class CambiadorNivel : MonoBehaviour
{
    public bool termino;
    void Awake()
    {
        termino = false;    

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            termino = true;
            other.GetComponent<CharacterController>().Move(Vector3.zero);
        }
    }
}
