/*
 * Fires two player weapons that spawn bullet prefabs aimed at target1 and target2, each with its
 * own magazine, rate timer and reload timer. Start finds the player and the two ammo labels and
 * scales the base damage by the player's fuerza. Update ticks every timer, refreshes the labels
 * and, once the start delay ends, sends keys N and M or buttons Fire1 and Fire2 to Dispara and
 * Dispara2. Each shot writes its damage into the bullet's BalasInstanciador, and the second weapon
 * deals 1.7 times as much.
 */
using SciFiArsenal;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
namespace Manager{
public class Disparar : MonoBehaviour
{
    public GameObject jugador;
    public Transform disparador, disparador2;
    public Vector3 offset;
    public GameObject bala, bala2;
    public float velTiro;
    public float cargador2 ;
    public float fireRate2=0.5f;
    public float recargar2=4;
    public float cadencia2;
    public float velTiro2;
    public float deadTime;
    public float fireRate = 0.5f;
    public float cargador = 30;
    public float cadencia;
    public float recargar = 4;
    public Transform target1;
    public Transform target2;
    private const float multiplicadorDanio2 = 1.7f;
    private float danio=20;
    private float cuentaAtras = 5f;
    bool encontrado;
    public Button fire1, fire2;
    public GameObject municionGO;
    public GameObject municionGO2;
    public TMP_Text municion1;
    public TMP_Text municion2;


    void Start()
    {
        jugador = GameObject.FindGameObjectWithTag("Player");
        municionGO = GameObject.Find("Municion1");
        municionGO2 = GameObject.Find("Municion2");
        municion1 = municionGO.GetComponent<TMP_Text>();
        municion2 = municionGO2.GetComponent<TMP_Text>();
        PlayerStats estadisticas = jugador.GetComponent<PlayerStats>();
        // Damage is scaled once here, so with fuerza 2 a primary shot carries 40 and a secondary
        // shot 68 (40 × 1.7). The Player-tagged object must have a PlayerStats.
        danio = danio* estadisticas.fuerza;
        


    }
    private UnityAction miFire1;
    private UnityAction miFire2;
    private GameObject[] listajugadores;

    void Update()
    {
        cadencia -= Time.deltaTime;
        cadencia2 -= Time.deltaTime;
        cuentaAtras -= Time.deltaTime;

        // Nothing below runs until cuentaAtras reaches zero, about five seconds in, but the rate
        // timers keep counting down in the meantime.
        if (cuentaAtras <= 0)
        {
         
            // While the magazine is empty, the label shows a red R and recargar runs down. At zero
            // the magazine refills to 30, the label turns green and the timer goes back to 4, so
            // an empty magazine is full again after about four seconds.
            if (cargador <= 0)
            {
                recargar -= Time.deltaTime;
                municion1.text = "R";
                municion1.color = Color.red;
                if (recargar <= 0)
                {
                    cargador = 30;
                    municion1.color = Color.green;
                    recargar = 4;
                }
            }
            else
            {
                municion1.text = cargador.ToString();
            }
            // The second weapon goes through the same cycle but refills to 10 rounds.
            if (cargador2 <= 0)
            {
                recargar2 -= Time.deltaTime;
                municion2.text = "R";
                municion2.color = Color.red;
                if (recargar2 <= 0)
                {
                    cargador2 = 10;
                    municion2.color = Color.green;
                    recargar2 = 4;
                }
            }
            else
            {
                municion2.text = cargador2.ToString();
            }
            if (Input.GetKeyDown(KeyCode.N) || Input.GetButtonDown("Fire1"))
            {
                Dispara();
            }
            if (Input.GetKeyDown(KeyCode.M) || Input.GetButtonDown("Fire2"))
            {
                Dispara2();
            }

        }

    }

    public void Dispara()
    {
        if (cargador > 0)
        {
            // After each shot cadencia is set to fireRate, so with fireRate 0.5 no more than two
            // shots leave per second, however often Dispara is called.
            if (cadencia <= 0)
            {

                GameObject nuevaBala = Instantiate(bala, disparador.position, Quaternion.identity);

                // The bullet spawns at the muzzle next to the player, so collisions between the
                // two are turned off. Then the bullet is turned toward target1 and pushed along
                // its forward axis.
                Physics.IgnoreCollision(nuevaBala.GetComponent<Collider>(), jugador.GetComponent<Collider>());
                cadencia = fireRate;
                nuevaBala.transform.LookAt(target1.position);
                nuevaBala.GetComponent<Rigidbody>().AddForce(nuevaBala.transform.forward * velTiro);
                nuevaBala.GetComponent<BalasInstanciador>().danio = danio;

                Destroy(nuevaBala, deadTime);
                cargador--;
            }
        }
        else
        {
            recargar -= Time.deltaTime;
            if (recargar <= 0)
            {
                this.cargador = 30;
                recargar = 4;
            }

        }
    }
    public void Dispara2()
    {
        if (cargador2 > 0)
        {
            if (cadencia2 <= 0)
            {

                GameObject nuevaBala = Instantiate(bala2, disparador2.position, Quaternion.identity);

                // Here collision is ignored with the first Collider found on this object or its
                // parents, not on the Player-tagged object.
                Physics.IgnoreCollision(nuevaBala.GetComponent<Collider>(), this.GetComponentInParent<Collider>());
                cadencia2 = fireRate2;
                nuevaBala.transform.LookAt(target2.position);
                nuevaBala.GetComponent<Rigidbody>().AddForce(nuevaBala.transform.forward * velTiro2);
                nuevaBala.GetComponent<BalasInstanciador>().danio = danio* multiplicadorDanio2;

                Destroy(nuevaBala, deadTime);
                cargador2--;
            }
        }
        else
        {
            recargar2 -= Time.deltaTime;
            if (recargar2 <= 0)
            {
                this.cargador2 = 10;
                recargar2 = 4;
            }

        }
    }
    }
}
