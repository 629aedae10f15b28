// Jobs 13 to 17: the enemy, its spawner, its chase and fire, and the kill zone.
using System.Linq;
using evrolio;
using UnityEngine;
using Xunit;
using static Motor;

public class PruebasEnemigos
{
    static Enemigo Enemigo(int tipo, Vector3 desplazamiento)
    {
        var enemigo = Object.Instantiate(Encontrar<GeneradorEnemigos>().enemigo[tipo], PlayerStats.SharedInstance.transform.position + desplazamiento, Quaternion.identity);
        enemigo.dificultad = 5;
        return enemigo;
    }

    [Fact]
    public void Enemigo_StatsPorDificultad_MuereUnSegundoDespuesYExplota()
    {
        Jugando();
        var enemigo = Enemigo(0, new Vector3(0, 0, 5));
        Correr(Paso);
        int nivel = Leer<int>(enemigo, "lvl");
        Assert.InRange(nivel, 5, 10);
        Assert.Equal(100 * nivel, Leer<float>(enemigo, "vida"));
        Assert.Equal(10 + nivel, Leer<float>(enemigo, "velocidad"));
        Assert.Equal(2, enemigo.transform.localScale.x);
        enemigo.SufrirDaño(100 * nivel);
        Assert.False(enemigo.vive);
        Correr(0.9f);
        Assert.True(enemigo.gameObject.activeSelf);
        Correr(0.2f);
        Assert.False(enemigo.gameObject.activeSelf);
        Assert.Equal(250, PlayerStats.SharedInstance.VidaActual);
        Assert.NotNull(GameObject.Find("Explosion"));
        Correr(4);
        Assert.True(enemigo == null);
    }

    [Fact]
    public void GeneradorEnemigos_TrasLaEsperaCreaEnemigosCadaTresSegundosReales()
    {
        Jugando();
        var generador = Encontrar<GeneradorEnemigos>();
        generador.tiempoDeEspera = 2;
        Correr(2.9f);
        Assert.Empty(Object.FindObjectsOfType<Enemigo>());
        Correr(0.2f);
        Assert.Equal(1, Assert.Single(Object.FindObjectsOfType<Enemigo>()).dificultad);
        Time.timeScale = 0;
        Correr(3);
        Assert.Equal(2, Object.FindObjectsOfType<Enemigo>().Length);
        Correr(6);
        Assert.Equal(3, Object.FindObjectsOfType<Enemigo>().Length);
    }

    [Fact]
    public void MovEnemigo_CaminaHaciaElJugador_ElKamikazeExplotaUnaVez()
    {
        Jugando();
        Vector3 jugador = PlayerStats.SharedInstance.transform.position;
        var robot = Enemigo(0, new Vector3(0, 0, 20));
        var kamikaze = Enemigo(1, new Vector3(0, 0, -10));
        Correr(0.5f);
        Assert.InRange(Vector3.Distance(robot.transform.position, jugador), 18, 19);
        Assert.True(kamikaze.gameObject.activeSelf);
        Correr(1.2f);
        Assert.False(kamikaze.gameObject.activeSelf);
        Assert.Equal(250, PlayerStats.SharedInstance.VidaActual);
    }

    [Fact]
    public void DispararEnemigo_RafagaAlJugador_CargadorDe10YRecarga_Dispara2()
    {
        Jugando();
        var arma = Enemigo(0, new Vector3(0, 0, 20)).GetComponent<DispararEnemigo>();
        Correr(0.1f);
        Assert.Equal(9, arma.cargador);
        var bala = Object.FindObjectsOfType<Rigidbody>().First(r => r.name == "BalaEnemiga");
        Vector3 haciaJugador = (PlayerStats.SharedInstance.transform.position - bala.transform.position).normalized;
        Assert.True(Vector3.Dot(bala.velocity.normalized, haciaJugador) > 0.99f);
        Correr(0.8f);
        Assert.Equal(8, arma.cargador);
        Correr(3.7f);
        Assert.Equal(0, arma.cargador);
        Correr(3.8f);
        Assert.Equal(0, arma.cargador);
        Correr(0.3f);
        Assert.True(arma.cargador > 0);
        arma.cadencia = 0;
        float cargador = arma.cargador;
        arma.Dispara2();
        Assert.NotNull(GameObject.Find("BalaEnemiga2"));
        Assert.Equal(cargador, arma.cargador);
    }

    [Fact]
    public void KillZone_DevuelveAlJugadorYLoHaceMorir()
    {
        Jugando();
        var jugador = PlayerStats.SharedInstance;
        jugador.transform.position = GameObject.Find("KillZone").transform.position;
        Correr(0.1f);
        Assert.Equal(200, jugador.VidaActual);
        Cerca(jugador.InicioPos.position, jugador.transform.position);
    }
}
