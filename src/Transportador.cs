/*
 * Teleports the player to this object's first child when the player enters the trigger, using
 * Movimiento's NavMeshAgent warp. It also plays a two-second effect ten units below that child.
 */
using UnityEngine;

public class Transportador : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject efecto;
    public Transform hijo;
    Vector3 destinoReal;

    void Start()
    {
         hijo =transform.GetChild(0).GetComponent<Transform>();
        destinoReal = hijo.position- new Vector3(0,10,0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player"))
        {
           GameObject efec= Instantiate(efecto, destinoReal, Quaternion.AngleAxis(-90,Vector3.right));
            other.gameObject.GetComponent<Movimiento>().Transportar(hijo.position);
            Destroy(efec,2);
            

        }
    }
}
