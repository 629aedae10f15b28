/*
 * Builds a level at Awake from platform prefabs laid end to end. It makes a main path of
 * cantPlatadormas platforms, puts checkpoints on the fourth and sixth platforms and a goal on the
 * last one, and adds two three-platform side branches that start at the ends of the third and
 * fifth platforms. Every platform goes into todasLasPlataformas and every checkpoint or goal into
 * cheekpointyFinal, and LimpiarNivel destroys objects through those two lists; the path lists only
 * record order. SharedInstance points at the first generator that wakes.
 */
using System.Collections.Generic;
using UnityEngine;
using evrolio;
namespace Niveles
{
    public class Creadorniveles : MonoBehaviour
    {
        public static Creadorniveles SharedInstance;
        [SerializeField]
        public List<Plataforma> poolplataformas = new List<Plataforma>();
        [SerializeField]
        public List<Plataforma> plataformasCreadas = new List<Plataforma>();
        [SerializeField]
        public List<Plataforma> segundoCamino = new List<Plataforma>();
        [SerializeField]

        public List<Plataforma> todasLasPlataformas = new List<Plataforma>();
        [SerializeField]
        public List<GameObject> cheekpointyFinal = new List<GameObject>();
        [SerializeField]

        public Plataforma primerPlataforma;
        public GameObject Cheekpoint;
        public GameObject finallvl;
        public Transform posAlternativa, posAlternativa1;
        public int cantCheekPoint;
        public int cantcheekpoits;
        public Vector3 separacion;
        public int cantPlatadormas;
        public bool actualizado;
        public GameObject chekp;
        public Plataforma inicioNivel;
        int platpuesta;
        public bool lvlCreado;
        /// <summary>
        /// lvlentero becomes true once ColocarMeta has placed the goal.
        /// </summary>
        public bool lvlentero; public bool cheeKolocado;

        bool segCamino;

        GameObject[] listaEnemigos;
      

        private void Awake()
        {
            if (SharedInstance == null)
            {
                SharedInstance = this;
            }
            cheeKolocado = false;
            lvlCreado = false;
            lvlentero = false;
            cantcheekpoits = cantCheekPoint;
            // Order matters here. GenerarNivel must run first, because the checkpoints, the goal
            // and the branches all read plataformasCreadas or the branch anchors that it sets.
            GenerarNivel();
            ColocarCheekPoint(3);
            ColocarCheekPoint(5);
            ColocarMeta();
            Generar2Camino();
            
        }


        //creacion de plataformas
        public void AgregarPlataformas()
        {

            // Random.Range with ints excludes the upper bound, so any pool index can be drawn. The
            // first platform ignores this and uses primerPlataforma, placed at the end of
            // inicioNivel.
            int aleatorio = UnityEngine.Random.Range(0, poolplataformas.Count);
            Plataforma nuevaplataforma;
            Vector3 posplaNueva = Vector3.zero;
            if (plataformasCreadas.Count == 0)
            {
                nuevaplataforma = Instantiate(primerPlataforma);
                posplaNueva = inicioNivel.finPlat.position;
               
            }
            else
            {
                 nuevaplataforma = Instantiate(poolplataformas[aleatorio]);
                posplaNueva = plataformasCreadas[plataformasCreadas.Count-1].finPlat.position;
            }
            
            //colocación correcta de las plataformas 
                 nuevaplataforma.transform.SetParent(this.transform, false);
                // Shifts the platform by the offset of its start marker so that inicioPlat lands
                // on posplaNueva. Example: with the root at the origin and inicioPlat at
                // (0,0,-10), a previous end at (0,0,20) puts the root at (0,0,30).
                Vector3 consteDistancia = new Vector3(posplaNueva.x - nuevaplataforma.inicioPlat.position.x,
                 posplaNueva.y - nuevaplataforma.inicioPlat.position.y,
                posplaNueva.z - nuevaplataforma.inicioPlat.position.z);


                nuevaplataforma.transform.position = consteDistancia;
                plataformasCreadas.Add(nuevaplataforma);
                todasLasPlataformas.Add(nuevaplataforma);

            
            

        }
        
       
        
       

        public void GenerarNivel()
        {
            for (int i = 0; i < cantPlatadormas; i++)
            {
                AgregarPlataformas();
            }


           // These anchors need at least five platforms, and ColocarCheekPoint(5) later needs six.
           posAlternativa = plataformasCreadas[2].finPlat;
           posAlternativa1 = plataformasCreadas[4].finPlat;

            lvlCreado = true;
        }


        public void Generar2Camino()

        {
            int cantPlatParalelo = 3;
            for (int i = 0; i < cantPlatParalelo; i++)
            {

                // Each call appends after the last platform in segundoCamino, so three calls build
                // a chain of three from the first anchor.
                CaminoAlternativo(posAlternativa.position); 
               
            }
            segCamino = true;

           // Emptying segundoCamino, without destroying anything, makes the next CaminoAlternativo
           // call treat its platform as the first of a new branch, so the second chain starts at
           // posAlternativa1. Both chains stay in todasLasPlataformas.
           RemoveAll2Camino();
            if (segCamino)
            {
                for (int i = 0; i < cantPlatParalelo; i++)
                {
                    CaminoAlternativo(posAlternativa1.position);
                }
            }
            segCamino = false;

           
        }

        public void ColocarMeta()
        {
            Plataforma plataformafinal = plataformasCreadas[plataformasCreadas.Count - 1];
            Debug.Log("encontro plataforma " + plataformafinal.name);
            // The goal sits at the second-to-last child of the final platform, so that platform
            // needs at least two children.
            int nume = plataformafinal.transform.childCount - 2;

            Transform posfinOb = plataformafinal.transform.GetChild(nume).transform;
            Debug.Log(" tiene "+ nume + "hijos");

            GameObject meta = Instantiate(finallvl, posfinOb.position, Quaternion.identity);
            lvlentero = true;
            cheekpointyFinal.Add(meta);
        }
        public void ColocarCheekPoint(int lugar)
        {
            // Uses the platform's fourth child (index 3) as the spot and raises the checkpoint
            // five units above it.
            Transform posDest = plataformasCreadas[lugar].transform.GetChild(3).transform;
            chekp = Instantiate(Cheekpoint, posDest.position, Quaternion.identity);

            Vector3 posAchekp = new Vector3(posDest.position.x, posDest.position.y + 5, posDest.position.z);

            chekp.transform.position = posAchekp;
            cheeKolocado = true;
            
            cheekpointyFinal.Add(chekp);
        }
        public void CaminoAlternativo(Vector3 posAlt)
        {
            int randomPlataforma = UnityEngine.Random.Range(0, poolplataformas.Count);
            Plataforma nuevaplataforma;
            Vector3 posplaNueva = Vector3.zero;


            if (segundoCamino.Count == 0)
            {
                nuevaplataforma = Instantiate(poolplataformas[randomPlataforma]);
                // A branch's first platform is turned 90 degrees before its start offset is read,
                // so the offset already includes the turn. It starts 17 units back along z from
                // the anchor.
                posplaNueva = posAlt - new Vector3(0,0, 17);
                nuevaplataforma.transform.Rotate(0, 90, 0);
            }
            else
            {
                nuevaplataforma = Instantiate(poolplataformas[randomPlataforma]);
                posplaNueva = segundoCamino[segundoCamino.Count - 1].finPlat.position;
                
            }
            
            nuevaplataforma.transform.SetParent(this.transform, false);
            Vector3 consteDistancia = new Vector3(posplaNueva.x - nuevaplataforma.inicioPlat.position.x,
             posplaNueva.y - nuevaplataforma.inicioPlat.position.y,
            posplaNueva.z - nuevaplataforma.inicioPlat.position.z);
            nuevaplataforma.transform.position = consteDistancia;
            segundoCamino.Add(nuevaplataforma);
            todasLasPlataformas.Add(nuevaplataforma);
        }
        public void GenerarNivelCompleto()
        {
            // Expects plataformasCreadas to be empty, as LimpiarNivel leaves it. Otherwise the new
            // platforms append after the old ones, and indexes 2 and 4 point at old platforms.
            GenerarNivel(); Generar2Camino();AgregarObjetos();


        }
          public void AgregarObjetos()
        {
            ColocarCheekPoint(3);
            ColocarCheekPoint(5);
            ColocarMeta();
           

        }
        /// <summary>
        /// Removes the entry from the list only; the object stays in the scene until
        /// RemoverPlataforma destroys it. On an empty list this throws, which
        /// RemoveAllPrincipalCamino avoids by checking Count first.
        /// </summary>
        public void RemovePrincipalCamino()
        {
            Plataforma remove = plataformasCreadas[0];
            plataformasCreadas.Remove(remove);
            
        }
        public void RemoveAllPrincipalCamino()
        {
           
            while (plataformasCreadas.Count > 0)
                RemovePrincipalCamino();
        }
        public void RemoveSegCamino()
        {
            
            Plataforma remove = segundoCamino[0];
            segundoCamino.Remove(remove);
        }
        public void RemoveAll2Camino()
        {
            while(segundoCamino.Count > 0)
                RemoveSegCamino();
        }
        public void LimpiarNivel()
        {
            // Empties the path lists first, then destroys each platform, checkpoint and goal
            // through the lists that hold them, and finally destroys every object tagged Enemigo.
            RemoveAll2Camino();
            RemoveAllPrincipalCamino();
            while(todasLasPlataformas.Count > 0)
            {
                RemoverPlataforma();
            }
            while (cheekpointyFinal.Count > 0)
            {
                RemoverObjetos();
            }
            RemoverEnemigos();
            
        }
        void RemoverPlataforma()
        {
            Plataforma remove = todasLasPlataformas[0];
            todasLasPlataformas.Remove(remove);
            Destroy(remove.gameObject);
        }
        void RemoverObjetos()
        {
            GameObject remove = cheekpointyFinal[0];
            cheekpointyFinal.Remove(remove);
            Destroy(remove.gameObject);

        }
        void RemoverEnemigos()
        {
            listaEnemigos = GameObject.FindGameObjectsWithTag("Enemigo");
            foreach(GameObject enemigo in listaEnemigos)
            {
                Destroy(enemigo);
            }
        }
    }

}
