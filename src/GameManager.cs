/*
 * Drives a match HUD. Each frame it eases the life bar toward the player's health fraction, shows
 * cronometro as mm:ss, and steps through the numeros countdown images as cuentaAtras falls.
 * cronometro starts decreasing only after cuentaAtras passes -1. At zero health it shows the lose
 * text, and when time runs out with health left it shows the win text. In both cases it quits
 * after cuentacerrar seconds.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject[] numeros;
    public GameObject panel;
    public TMP_Text reloj;
    [SerializeField]
    [Tooltip("Tiempo en segundos")]
    public float cronometro;
    public float cuentaAtras = 4;
    public Image barraVida;
    public PlayerStats jugador;

    private int minutos, segundos;

    float vidadeseada;

    private float cuentacerrar=2f;
    private int valorcierre;

    // Start is called before the first frame update
    void Start()
    {
        // cuentaAtras starts at 4, so numeros[3] stays visible from the first frame until
        // cuentaAtras drops to 2.
        numeros[3].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        vidadeseada = jugador.VidaActual / jugador.VidaMax;
        // Lerp by 0.1 closes a tenth of the gap each frame, so the bar slides rather than jumps.
        barraVida.fillAmount = Mathf.Lerp(barraVida.fillAmount, vidadeseada, 0.1f);
        reloj.text = cronometro.ToString();



        cuentaAtras -= Time.deltaTime;
        // Example: cronometro 125.7 gives 2 minutes and 5 seconds, shown as 02:05.
        minutos = (int)(cronometro / 60);
        segundos = (int)(cronometro - (minutos * 60));
        reloj.text = string.Format("{0:00}:{1:00}", minutos, segundos);

        if (cronometro < 0)
        {
            cronometro = 0;
        }

        if (cuentaAtras <= 3 && cuentaAtras > 2)
        {
            numeros[2].SetActive(false);
            numeros[3].SetActive(true);
        }
        if (cuentaAtras <= 2 && cuentaAtras > 1)
        {
            numeros[3].SetActive(false);
            numeros[2].SetActive(true);
        }
        if (cuentaAtras <= 1 && cuentaAtras > 0)
        {
            numeros[2].SetActive(false);
            numeros[1].SetActive(true);
        }
        // Between 0 and -1, the start image numeros[0] shows and the panel hides.
        if (cuentaAtras <= 0 && cuentaAtras > -1)
        {
            numeros[1].SetActive(false);
            panel.SetActive(false);
            numeros[0].SetActive(true);
        }
        if (cuentaAtras <= -1)
        {
            numeros[0].SetActive(false);
            cronometro -= Time.deltaTime;
        }


        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

        // Loss is checked first, so zero health takes priority over the timer running out. The
        // exit code is 2 for a loss and 1 for a win.
        if (jugador.VidaActual<=0)
        {
            numeros[4].GetComponent<TMP_Text>().text = "Perdiste";
            panel.SetActive(true);
            numeros[4].SetActive(true);
            cuentacerrar -= Time.deltaTime;
            if (cuentacerrar<=0)
            {
                Application.Quit(2);
            }
           
           
        }
        else if (cronometro <=0 && jugador.VidaActual >0)
        {
            numeros[4].GetComponent<TMP_Text>().text = "Ganaste";
            panel.SetActive(false);
            numeros[4].SetActive(true);
            valorcierre = 1;
            cuentacerrar -= Time.deltaTime;
            if (cuentacerrar <= 0)
            {
                Application.Quit(1);
            }
        }
    }
}
