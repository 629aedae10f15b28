/*
 * Sends the enemy's NavMeshAgent toward the object named Player every frame and keeps the enemy
 * facing it. A kamikaze enemy calls Explotar once when it comes within 7 units, and the enviado
 * flag stops repeat calls.
 */
using UnityEngine;
using UnityEngine.AI;
namespace evrolio{
public class MovEnemigo : MonoBehaviour
{
    [SerializeField]
    private Transform target;
    [SerializeField]
    public Transform[] waypoints;
    private int waypoint;
    private bool enviado;
    public bool esKamikase;
    public float distAtaque = 5f;
    NavMeshAgent agente;
    float diferencia;
    Transform enemigoPos;
    // Start is called before the first frame update


    void Start()
    {
        agente = GetComponent<NavMeshAgent>();
        enemigoPos = agente.GetComponent<Transform>();
      target = GameObject.Find("Player").transform;

    

    }



    // Update is called once per frame
    void Update()
    {
        diferencia = Vector3.Distance(enemigoPos.transform.position, target.transform.position);

        enemigoPos.LookAt(target);
       
        agente.destination = target.position;

        enemigoPos.LookAt(target);
        if (diferencia < 7 && !enviado && esKamikase)
        {
                GetComponent<Enemigo>().Explotar();
            enviado = true;
            
        }



    }
    void Patrullar()
    {
        if (waypoints.Length == 0)
            return;
     agente.destination = waypoints[waypoint].position;
        // Moves the index on with wraparound: with three waypoints it goes 0, 1, 2, 0.
        waypoint = (waypoint + 1) % waypoints.Length;

    }
}
}
