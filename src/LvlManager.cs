/*
 * Tracks the current level and its completion. Each frame it checks the Finish object's
 * CambiadorNivel flag. On the first true value it awards credits from kills and the level number,
 * opens the win panel, clears the level and moves the player to the start. CambiarNivel then
 * advances the level number and regenerates the level through Creadorniveles, finding the new
 * Finish object again after realtime delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LvlManager : MonoBehaviour
{

    public static LvlManager SharedInstance;

    public GameObject jugador;
    public Transform inicio;
    public GameObject Final;
    CambiadorNivel cambio;
    public Niveles.Creadorniveles generador;

    public  bool terminado;
    public bool nNivelGenerado;

    public int nivel ;

    static int enemigosMuertos;

    public static System.Action sumarMuertes;
    private void Awake()
    {
        // sumarMuertes is static, so other scripts can report a kill without holding a reference
        // to this object.
        sumarMuertes += SumarMuertes;
        if (SharedInstance == null)
        {
            SharedInstance = this;

        }

        nivel = 0;

        jugador = GameObject.Find("Player");
        inicio = GameObject.Find("PlatInicio").transform;
       
        

    }

    void Start()
    {
        generador = GameObject.Find("GeneradorNivel").GetComponent<Niveles.Creadorniveles>();
        
       
        // Finish is looked up here only when the generator reports a whole level. Otherwise cambio
        // stays unassigned until EncontrarFinal sets it.
        if (generador.lvlentero==true)
        {
            
            Final = GameObject.FindGameObjectWithTag("Finish");
            cambio = Final.GetComponent<CambiadorNivel>();
            
        }
       
        
    }

    
    void Update()
    {
        TerminarLvl();
    }

    //Al acabar el nivel, sumar creditos (Muertos + 10+ numero de nivel+10)
    //Sin rellenar barra de vida, mostrar interfaz de ganado.

    public void TerminarLvl()
    {
        // terminado makes completion run once per level; GenerarNuevoNivel clears both flags.
        if (cambio.termino==true &&  terminado==false) 
        {
            // The count starts again after each award, so each level's kills are awarded once.
            Creditos.CalcularCreditosObtenidos(enemigosMuertos, nivel);
            enemigosMuertos = 0;
            Creditos.GanarCreditos(Creditos.creditosParciales);
            LvlInterface.SharedInstance.Gano();

            Niveles.Creadorniveles.SharedInstance.LimpiarNivel();
            nNivelGenerado = true;
            jugador.transform.position = Niveles.Creadorniveles.SharedInstance.inicioNivel.transform.position;
            terminado = true;
        }

       
    }

    public void CambiarNivel()
    {

        nivel++;
        // Time is frozen at the level change; LvlInterface.Ready later restores it.
        Time.timeScale = 0;
        GenerarNuevoNivel();
        
    }

    public void GenerarNuevoNivel()
    {
            Niveles.Creadorniveles.SharedInstance.GenerarNivelCompleto();
        
        // The coroutine uses realtime waits because timeScale may be 0 here, and scaled waits
        // would not advance.
        StartCoroutine(EncontrarFinal(2.0f));
        nNivelGenerado = false;

            // This clears the previous Finish object's flag, since cambio still points to it until
            // EncontrarFinal replaces it.
            cambio.termino = false;
            terminado = false;
        PlayerStats.SharedInstance.VolverAlInicio();
        
        
    }

    IEnumerator EncontrarFinal(float tiempo)
    {
        yield return new WaitForSecondsRealtime(tiempo);
        Final = GameObject.FindGameObjectWithTag("Finish");
        // cambio is assigned 3 seconds after Final is found, so for about 5 realtime seconds after
        // regeneration TerminarLvl still reads the old CambiadorNivel.
        yield return new WaitForSecondsRealtime(3f);
        cambio = Final.GetComponent<CambiadorNivel>();
    }

    private void OnDestroy()
    {
        // A destroyed manager stops counting, so a reloaded level counts each kill once.
        sumarMuertes -= SumarMuertes;
    }

    public void SumarMuertes()
    {
        // Counted in a static field, so the count is shared by every instance.
        enemigosMuertos++;
        Debug.Log("llego el mensaje");
        Debug.Log(enemigosMuertos.ToString());
    }
}
