/*
 * Runs the level panels and game pausing. It starts with time frozen, and its button methods move
 * through the ready, play, win and next-level panels while setting Time.timeScale. Each frame it
 * mirrors the player's lives, shows the lose panel and freezes time at zero health, and displays
 * LvlManager's level number. SharedInstance lets LvlManager call Gano when a level is completed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LvlInterface : MonoBehaviour
{

    [SerializeField] public PlayerStats jugador;

    public GameObject panelPerder;
    public GameObject panelJugar;
    public GameObject panelGanar;
    public GameObject panelNivel;
    public GameObject panelReady;
    public TMP_Text txtnivel;
    public TMP_Text creditos;
    public int cantVidas;

    public GameObject[] vidas;

    public Button boton;
    Transform posicionInicial;

    public Image Barravida;

    public static LvlInterface SharedInstance;

   CharacterController ch;
    private void Awake()
    {
        // The first instance becomes SharedInstance; later ones are not registered but still run.
        if (SharedInstance == null)
        {
            SharedInstance = this;

        }
        cantVidas = jugador.vidas;

    }
    void Start()
    {

        // A timeScale of 0 halts scaled time and physics until Ready sets it back to 1.
        Time.timeScale = 0;
        ch = jugador.GetComponent<CharacterController>();
        // fillAmount is clamped to 0..1, so any VidaMax of 1 or more starts the bar full.
        Barravida.fillAmount = jugador.VidaMax;
    }

    // Update is called once per frame
    void Update()
    {
        cantVidas = jugador.vidas;

        if (jugador.VidaActual <= 0)
        {
            Time.timeScale = 0;
            panelPerder.SetActive(true);
        }
        txtnivel.text = LvlManager.SharedInstance.nivel.ToString();
    }
    /// <summary>
    /// FixedUpdate does not run while timeScale is 0, so the bar stops easing while the game is
    /// paused.
    /// </summary>
    private void FixedUpdate()
    {
        var vidadeseada = jugador.VidaActual / jugador.VidaMax;
        Barravida.fillAmount = Mathf.Lerp(Barravida.fillAmount, vidadeseada, 0.1f);
    }
    public void VolverInicio()
    {
        SceneManager.LoadScene(0);
        // timeScale persists across scene loads, so resetting it keeps the loaded scene from
        // staying frozen.
        Time.timeScale = 1;
    }

    public void Jugar()
    {
        panelJugar.SetActive(false);
        PlayerStats.SharedInstance.SetToMaxLife();
    }

    

    public void Ready()
    {
        Time.timeScale = 1;
        PlayerStats.SharedInstance.VolverAlInicio();
        ch.velocity.Set(0f, 0f, 0f);

        panelReady.SetActive(false);
        panelJugar.SetActive(true);
    }


    public void Gano()
    {
        // This shows the saved total after LvlManager has already added this level's credits.
        creditos.text = "Energy : "+ Creditos.Puntos.ToString();
        panelGanar.SetActive(true);
        Time.timeScale = 0;
    }

    public void ContinuarAlOtroLvl()
    {
        panelGanar.SetActive(false);
        panelNivel.SetActive(true);
        PlayerStats.SharedInstance.VolverAlInicio();
        


    }
    public void SiguienteNivel()
    {
        panelNivel.SetActive(false);
        panelReady.SetActive(true);
       // The game runs at half speed while the ready panel is shown, until Ready restores normal
       // speed.
       Time.timeScale = .5f;
        PlayerStats.SharedInstance.VolverAlInicio();
    }

}
