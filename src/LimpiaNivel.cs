/*
 * Holds an Inspector reference to a level's first Plataforma and has no behaviour of its own.
 */
using UnityEngine;

public class LimpiaNivel : MonoBehaviour
{
    [SerializeField] public Plataforma primerPlataforma;

   
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
