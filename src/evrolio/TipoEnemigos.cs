using System.Collections.Generic;
using UnityEngine;
namespace evrolio{
/// <summary>
/// Holds an inspector-editable list of enemy types.
/// </summary>
public class TipoEnemigos : MonoBehaviour
{
    
    [SerializeField]

    private List<Enemigo> listaEnemigos = new List<Enemigo>();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
}
