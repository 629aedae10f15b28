/*
 * Quits the application when Escape is pressed. GetKeyDown is true for only one frame, so
 * CerrarJuego must be called every frame to catch it.
 */
using UnityEngine;

public class CerradorGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CerrarJuego();
    }
    public static void CerrarJuego()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
