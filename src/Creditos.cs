/*
 * Keeps the credit total in a static field mirrored in PlayerPrefs under "Creditos". It is loaded
 * on Start and saved on every change, and the object survives scene loads. Static methods add,
 * spend, reset, and compute a level's award into creditosParciales for LvlManager to apply.
 */
using TMPro;
using UnityEngine;

public class Creditos : MonoBehaviour
{
    static int puntos;

    static public int creditosParciales;

    public static int Puntos { get => puntos; set => puntos = value; }

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("Creditos"))
        {
            PlayerPrefs.SetInt("Creditos", 0);
            puntos = PlayerPrefs.GetInt("Creditos");
        }
        else
        {
            puntos = PlayerPrefs.GetInt("Creditos");
        }


        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void GanarCreditos( int creditosObtenidos)
    {
        
        puntos += creditosObtenidos;
        PlayerPrefs.SetInt("Creditos", puntos);

    }


    public static void GastarCreditos(int creditosGastados)
    {
        // A spend larger than the balance is ignored, so this method never takes the total below
        // zero.
        if (puntos-creditosGastados>=0)
        {
            puntos -= creditosGastados;
            PlayerPrefs.SetInt("Creditos", puntos);

        }
    }
    public static void CalcularCreditosObtenidos(int enemigosDerrotados, int nivel)
    {
        // Example: 3 defeated enemies on level 2 gives 3 + 10 + (2 + 10) = 25.
        creditosParciales = enemigosDerrotados+10 +(nivel+ 10);
    }


    public static void ResetearPuntos()
    {
        PlayerPrefs.SetInt("Creditos", 0);
        puntos = 0;
    }
}
