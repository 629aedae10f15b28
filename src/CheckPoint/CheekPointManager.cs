using UnityEngine;
using Niveles;
namespace CheckPoint
{
    /// <summary>
    /// Collects the level's checkpoints once the level builder has finished.
    /// </summary>
    public class CheekPointManager : MonoBehaviour
    {
        [SerializeField]
        public CheekPoints[] listaCheekpoints;
        public Creadorniveles creanivel;
        public int chPointAlcanzado;

       
        

        public CheekPoints ChpAlcanzado;



     


        // Start is called before the first frame update
        void Start()
        {
           // Needs an object named "GeneradorNivel"; its Awake has already built the level, so
           // lvlentero is normally true by this Start.
           creanivel = GameObject.Find("GeneradorNivel").GetComponent<Creadorniveles>();
            if (creanivel.lvlentero)
            {
                listaCheekpoints = FindObjectsOfType<CheekPoints>();
            }

        }
        // Update is called once per frame
        void Update()
        {


        }
    }
}
