/*
 * Steers this object from input each frame. The horizontal axis turns it at velrotacion degrees
 * per second, and the vertical axis moves it along its facing at vel units per second in world
 * space, with no gravity applied.
 */
using UnityEngine;
using UnityEngine.AI;
public class ObjetivoPlayer : MonoBehaviour
{
       public float vel, velrotacion;
    CharacterController ch;
    float curSpeed;
    public Transform objetivo;
    float vertical,horizontal;
    void Start()
    {
         ch = GetComponent<CharacterController>();
        

         
    }

    // Update is called once per frame
    void Update()
    {
        vertical = Input.GetAxis("Vertical");
        horizontal = Input.GetAxis("Horizontal");
        
           MoverPersonaje();
      
    }
     void MoverPersonaje(){
        transform.Rotate(0, Input.GetAxis("Horizontal") * velrotacion * Time.deltaTime, 0);
        Vector3 adelante = transform.TransformDirection(Vector3.forward);
        curSpeed = vel * Input.GetAxis("Vertical");
        transform.Translate(adelante *curSpeed * Time.deltaTime, Space.World);
    }
}
