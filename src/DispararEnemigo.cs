/*
 * Makes an enemy shoot at the Player-tagged object in bursts. Each shot spawns at spawnPosition,
 * ignores the enemy's own collider, is pushed toward the player and is destroyed after deadTime.
 * cadencia counts down between shots and resets to fireRate. cargador counts the rounds left, and
 * when it is empty recargar counts down before refilling it to 10.
 */
using UnityEngine;

public class DispararEnemigo : MonoBehaviour
{

    public float testNumMax = 70f;
    public float testNumMin = 8f;

    [SerializeField] Transform spawnPosition;
    public float numTestpunteria;
    public float relacion;

    public float fireRate = 0.5f;

    public GameObject bala;
    public GameObject bala2;
    public float velTiro;
    public float velTiro2;
    public Transform enemigo;

    public float deadTime;
    public float cadencia;

    public float cargador = 10f;
    public float recargar = 4f;

    float mirafix;
    float cambioPunteria;

    public Vector3 miraAjuste;
    void Start()
    {
        enemigo = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        cambioPunteria = Random.Range(0f, 1f);
        if (cambioPunteria > 0.62)
        {
            numTestpunteria = testNumMax;
        }
        else
        {
            numTestpunteria = testNumMin;
        }


        Dispara();
    }
    public void Dispara()
    {
        if (cargador > 0)
        {
            if (cadencia <= 0)
            {
                // It spawns with identity rotation and is then turned with LookAt, so the force
                // along forward aims at where the player is at firing time.
                var nuevaBala = Instantiate(bala, spawnPosition.position, Quaternion.identity);
                // This stops the new bullet from colliding with the collider on this object or a
                // parent.
                Physics.IgnoreCollision(nuevaBala.GetComponent<Collider>(), GetComponentInParent<Collider>());
                cadencia = fireRate;

                nuevaBala.transform.LookAt(enemigo);
                // AddForce in the default mode applies velTiro as a force over one physics step,
                // so the launch speed depends on the bullet's mass.
                nuevaBala.GetComponent<Rigidbody>().AddForce(nuevaBala.transform.forward * velTiro);

                Destroy(nuevaBala, deadTime);
                // Each shot here uses one round; from a full magazine that is ten shots spaced by
                // fireRate.
                cargador--;

            }
            cadencia -= Time.deltaTime;
        }
        else
        {
            recargar -= Time.deltaTime;
            if (recargar <= 0)
            {
                cargador = 10;
                recargar = 4f;
            }
        }

    }

    
    /// <summary>
    /// Same timing as Dispara, but it spawns bala2 and pushes it with velTiro2. It does not
    /// decrement cargador.
    /// </summary>
    public void Dispara2()
    {
        if (cargador > 0)
        {
            if (cadencia <= 0)
            {
                var nuevaBala = Instantiate(bala2, spawnPosition.position, Quaternion.identity);
                Physics.IgnoreCollision(nuevaBala.GetComponent<Collider>(), GetComponentInParent<Collider>());
                cadencia = fireRate;

                nuevaBala.transform.LookAt(enemigo);
                nuevaBala.GetComponent<Rigidbody>().AddForce(nuevaBala.transform.forward * velTiro2);
                Destroy(nuevaBala, deadTime);

            }
            cadencia -= Time.deltaTime;
        }
        else
        {
            recargar -= Time.deltaTime;
            if (recargar <= 0)
            {
                cargador = 10;
                recargar = 4f;
            }
        }
    }
}
