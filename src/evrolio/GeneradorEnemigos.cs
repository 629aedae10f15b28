/*
 * Spawns one wave at this object's position once tiempoDeEspera runs out. After a one-second
 * pause, it creates cantidadEnmigos enemies three seconds apart, each a random prefab from enemigo
 * given this spawner's dificultad. spawnaer is cleared when the wave starts, so each spawner
 * starts only one wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace evrolio{
public class GeneradorEnemigos : MonoBehaviour
{
    public Enemigo[] enemigo;
    public int cantidadEnmigos;
   
    public int dificultad;
    public bool esBoss;
    public Enemigo Boss;
    public bool spawnaer;
    public float tiempoDeEspera;
    private int aleatorio;

    void Start()
    {
        spawnaer = true;
    }

    // Update is called once per frame
    void Update()
    {
        tiempoDeEspera -= Time.deltaTime;

        if (tiempoDeEspera < 0 && spawnaer)
        {
          
            StartCoroutine(CrearEnemigos());
            spawnaer = false;
            
        }
      
    }
    IEnumerator CrearEnemigos()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the spacing holds even while the game
        // is slowed.
        yield return new WaitForSecondsRealtime(1);
        for (int i = 0; i < cantidadEnmigos; i++)
        {
          
            
            GenerarEnemigo(dificultad);
                yield return new WaitForSecondsRealtime(3);
            
           

        }
        spawnaer = false;
    }

    public void GenerarEnemigo(int dificultad)
    {
         aleatorio = Random.Range(0, enemigo.Length);
        Enemigo enem = Instantiate(enemigo[aleatorio], transform.position, Quaternion.identity);
        enem.dificultad = dificultad;


    }
}
}
