/*
 * Rolls a random name and class for an enemy at Start and derives its level, health, attack and
 * speed from the name roll and dificultad. SufrirDaño lowers health, and at zero the enemy waits
 * one second and explodes. The explosion deals 50 damage to any Player-tagged collider within 10
 * units, hides the enemy and destroys it four seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace evrolio{
public class Enemigo : MonoBehaviour
{
   public bool vive = true;
    string[] nombres  = { "Pacicotico", "Loquillo", "Angulonon", "Electronito", "Cuadranotico", "EuforiAngulo" };
    string[] clases = { "Anormal", "Inrracional", "Extraño", "Perdido", "Infernal", "Demoniaco" };
    
    [SerializeField]
    public int dificultad ;
    [SerializeField] string nombre, clase; [SerializeField] int lvl; [SerializeField] float vida, ataque, velocidad;
    public GameObject explosion;
    
    //El enemigo tiene un nivel de dificultad para salir
    public void CrearEnemigo(int Dificultad)
    {
      
        int tiradaNombre = UnityEngine.Random.Range(0,6);
        int tiradaClase = UnityEngine.Random.Range(0, 6);
        nombre = nombres[tiradaNombre];
        clase = clases[tiradaClase];
        // Example: a name roll of 2 with Dificultad 3 gives lvl 5, vida 500 and velocidad 15. With
        // a class roll of 4, ataque is 10+5+2+4 = 21.
        lvl = tiradaNombre + Dificultad;
        vida = 100 * lvl;
        ataque = 10 + lvl +tiradaNombre+tiradaClase;
        velocidad = 10 + lvl;

    
    }
    void Start()
    {


        // GeneradorEnemigos sets dificultad right after Instantiate, before Start runs, so the
        // roll uses that value. Enemies above level 4 are drawn at double size.
        CrearEnemigo(dificultad);
        if (lvl> 4)
        {
            transform.localScale = new Vector3(2, 2, 2);
        }

    }
    
    void Update()
    {
        if (vida <=0)
        {
            vive = false;
        }
        

    }
   public void SufrirDaño(float daño)
    {
      
        vida = vida - daño;
        if (vida <=0)
        {
            vida = 0;
            vive = false;
            StartCoroutine(Morir());

        } 
    }
    IEnumerator Morir()
    {
        yield return new WaitForSeconds(1.0f);
        Explotar();
        Destroy(this.gameObject, 4.0f);
    }
     public void Explotar()
    {

        GameObject Explo = Instantiate(explosion, transform.position, Quaternion.identity);
        Collider[] colliders = Physics.OverlapSphere(transform.position, 10);
        foreach (Collider item in colliders)
        {
            if (item.CompareTag("Player"))
            {
                item.GetComponent<PlayerStats>().SufrirDaño(50);

            }

        }

        this.gameObject.SetActive(false);

        Destroy(this.gameObject, 4.0f);
        Destroy(Explo, 4.0f);
    }
}
}
