/*
 * The player's bullet. Disparar sets danio on each one it fires. When its trigger meets an enemy it
 * hurts it by danio, reports the kill through LvlManager.sumarMuertes when the hit takes the living
 * enemy to dead, and is destroyed.
 */
using evrolio;
using UnityEngine;
namespace SciFiArsenal
{
    public class BalasInstanciador : MonoBehaviour
    {
        public float danio;

        private void OnTriggerEnter(Collider other)
        {
            Enemigo enemigo = other.GetComponent<Enemigo>();
            if (enemigo != null)
            {
                bool vivia = enemigo.vive;
                enemigo.SufrirDaño(danio);
                if (vivia && !enemigo.vive)
                {
                    LvlManager.sumarMuertes?.Invoke();
                }
                Destroy(gameObject);
            }
        }
    }
}
