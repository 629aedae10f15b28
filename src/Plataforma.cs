/*
 * Marks a platform's start and end points so platforms can be chained end to start.
 */
using UnityEngine;

public class Plataforma : MonoBehaviour
{
    public Transform inicioPlat, finPlat;
    public Vector3 Direccion;
    void Start()
    {
        
    }

    void Update()
    {
       
    }
   
}
