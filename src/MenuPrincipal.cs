using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Menu controller: shows the main panel and loads a scene, or swaps to the tutorial panel.
/// </summary>
public class MenuPrincipal : MonoBehaviour
{
    public Scene escena;
   public Button boton;
        public GameObject panel;
      public GameObject panelTutorial;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void jugar(){
        panel.SetActive(true);
        // Loads the scene at build index 1, so the build settings order decides which scene starts
        // the game.
        SceneManager.LoadScene(1);
        
    }
    public void IrATutorial()
{
    panel.SetActive(false);
    panelTutorial.SetActive(true);
    Creditos.ResetearPuntos();
}

}
