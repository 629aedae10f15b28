/*
 * Tracks the player's lives, health and strength, and sends the player back to inicioPos after a
 * long fall. Update counts the time spent airborne and falling, and after 1.5 seconds it clears
 * vive. FixedUpdate then calls Muere, which moves the player, takes 100 health and sets perder
 * once health runs out.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    [SerializeField]
    public int vidas;
    [SerializeField]
    private float vidaActual, vidaMax;

    [SerializeField]
    public int fuerza;
    CharacterController ch;
    Rigidbody rg;
    public Transform PosicionInicial;
    public bool vive;
    public Transform inicioPos;
    public bool perder;
    bool isFalling;
    public float timeToDie;
    bool cambioNivel;
    public static PlayerStats SharedInstance;

    public Transform InicioPos { get => inicioPos; set => inicioPos = value; }
    public float VidaActual { get => vidaActual; set => vidaActual = value; }
    public float VidaMax { get => vidaMax; set => vidaMax = value; }

    private void Awake()
    {
        if (SharedInstance == null)
        {
            SharedInstance = this;
        }
    }

    void Start()
    {
        ch= GetComponent<CharacterController>();
        vive = true;
        rg = GetComponent<Rigidbody>();



    }
    void Update()
    {
        // Falling means not grounded and moving downward; this needs both a CharacterController
        // and a Rigidbody on the object.
        if (!ch.isGrounded && rg.velocity.y < 0)
        {
            isFalling = true;
            timeToDie += Time.deltaTime;
        }
        else
        {
            isFalling = false;
            timeToDie = 0f;
        }
       
        if(timeToDie >= 1.5)
        {
            vive = false;
            timeToDie = 0f;
        }
       
    }
    private void FixedUpdate()
    {
        if (ch.isGrounded)
        {
            vive = true;
        }
        if (!vive)
        {
            Muere();
        }

    }
    public void VolverAlInicio()
    {
        transform.position = PosicionInicial.position;
        inicioPos = PosicionInicial;
    }
    public void SufrirDaño(float daño)
    {
        // Damage lands only while health is at least 1, so hits after health reaches zero change
        // nothing.
        if (VidaActual >= 1)
        {
            VidaActual -= daño;
           if (VidaActual <= 0)
            {
                perder = true;
            }
        }
        
    }
    public void GanarVida()
    {
        if (VidaActual < VidaMax)
        {
            // Heals 100 and clamps to VidaMax: at 250 of 300, the result is 300.
            VidaActual += 100;
            if( VidaActual > VidaMax)
            {
                VidaActual = VidaMax;
            }
        }
    }
    public void SetToMaxLife()
    {
        vidaActual = vidaMax;
    }
    public void Muere()
    {
        // inicioPos must be assigned before the first fall. Example: starting from 250 health, the
        // player survives two falls (150, then 50), and the third sets perder.
        transform.position = inicioPos.position;
        vive = true;
        VidaActual -=100;
        if (VidaActual <= 0)
        {
            perder = true;
           
        }
    }
}
