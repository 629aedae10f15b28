using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Player movement driven by input axes through the CharacterController, with a NavMeshAgent used
/// only to warp.
/// </summary>
public class Movimiento : MonoBehaviour
{
    public float jumpForce;
    public float gravedad, vel, velrotacion, velPlaneo;
    float curSpeed, planear;
    CharacterController ch;
    Vector3 saltar, planeador;
    public bool ternimoNivel;
    private float cuentaAtras = 5f;

    public bool tocaPiso;
    float durante;
    NavMeshAgent agente;
    public Vector3 aSeguir;
    float vertical,horizontal;
    void Start()
    {
         ch = GetComponent<CharacterController>();
         agente = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        vertical = Input.GetAxis("Vertical");
        
        
        horizontal = Input.GetAxis("Horizontal");
        aSeguir = new Vector3(horizontal, transform.position.y, vertical);
        
        // Input is ignored for the first five seconds; the countdown keeps going negative
        // afterwards, which is harmless.
        cuentaAtras -= Time.deltaTime;
        if (cuentaAtras <= 0f)
        {
            MoverPersonaje();
             
        }

    }
    void MoverPersonaje(){
        // Horizontal axis turns the player and vertical axis moves along its facing; SimpleMove
        // applies gravity and takes speed per second, so only the turn is scaled by deltaTime.
        transform.Rotate(0, Input.GetAxis("Horizontal") * velrotacion * Time.deltaTime, 0);
        Vector3 adelante = transform.TransformDirection(Vector3.forward);
        curSpeed = vel * Input.GetAxis("Vertical");
        ch.SimpleMove(adelante * curSpeed);
        // The stored jump rises at jumpForce and gravedad slows it each second; on the ground it
        // stops building up.
        saltar.y = ch.isGrounded && saltar.y <= 0 ? 0 : saltar.y - gravedad * Time.deltaTime;
        ch.Move(saltar * Time.deltaTime);
  
    }
    public void Transportar(Vector3 destino){

        // Warp moves the agent without pathing; the CharacterController is not disabled first.
        agente.Warp(destino);
    }
 
    public void Saltar(){
        // Stores the jump speed; MoverPersonaje applies it.
        if (ch.isGrounded)
        {
            saltar.y = jumpForce;
        }
    }

}
