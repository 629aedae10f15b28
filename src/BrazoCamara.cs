/*
 * A follow camera that, after the frame's movement, eases toward the Player-tagged object plus
 * offset and turns to face it.
 */
using UnityEngine;

public class BrazoCamara : MonoBehaviour
{
    public Transform jugador;
    public Vector3 offset;
    public float lentitud;

    void Start()
    {
        jugador = GameObject.FindGameObjectWithTag("Player").transform;
    }


    // Update is called once per frame
    void Update()
    {
        
    }
    private void LateUpdate()
    {
        // lentitud is the per-frame blend fraction: 0 stays put and 1 snaps, so the speed depends
        // on frame rate.
        transform.position = Vector3.Slerp(transform.position, jugador.position + offset, lentitud);
        transform.LookAt(jugador);
    }
}
