// Jobs 1 to 7: menu, credits, level generation, checkpoints, level exit and the level panels.
using System.Linq;
using CheckPoint;
using evrolio;
using Niveles;
using UnityEngine;
using Xunit;
using static Motor;

/// <summary>
/// Checks the menu, credits, level generation, checkpoints, level exit and level panels by driving
/// real scenes through the Motor helpers and asserting on the resulting objects, PlayerPrefs and
/// Time.timeScale. Scene 0 holds MainMenu and scene 1 the generated level. Most tests start from
/// Limpiar, and the checkpoint and exit tests start from Jugando. Several values are checked across
/// steps, so the order of button presses and runs inside a test matters.
/// </summary>
public class PruebasNivel
{
    [Fact]
    public void Menu_TutorialReseteaCreditos_JugarCargaElNivel()
    {
        Limpiar();
        Cargar(0);
        Correr(Paso);
        Creditos.GanarCreditos(7);
        var menu = Encontrar<MenuPrincipal>();
        Boton("Tutorial").onClick.Invoke();
        Assert.False(menu.panel.activeSelf);
        Assert.True(menu.panelTutorial.activeSelf);
        // Tutorial must clear both the in-memory points and the value stored under the "Creditos"
        // key.
        Assert.Equal(0, Creditos.Puntos);
        Assert.Equal(0, PlayerPrefs.GetInt("Creditos"));
        Boton("Play").onClick.Invoke();
        Assert.True(menu.panel.activeSelf);
        Correr(Paso);
        Assert.NotNull(GameObject.Find("Player"));
        Assert.NotNull(Encontrar<Creditos>());
    }

    [Fact]
    public void Creditos_DuranEntreCorridas_GastoMayorIgnorado_Premio()
    {
        Limpiar();
        Cargar(0);
        Correr(Paso);
        Creditos.GanarCreditos(30);
        // Points are zeroed by hand before reloading, so the 30 seen afterwards can only come back
        // from PlayerPrefs.
        Reproductor.Reiniciar();
        Creditos.Puntos = 0;
        Cargar(0);
        Correr(Paso);
        Assert.Equal(30, Creditos.Puntos);
        // Spending more than the balance, 31 against 30, leaves the balance unchanged instead of
        // going negative.
        Creditos.GastarCreditos(31);
        Assert.Equal(30, Creditos.Puntos);
        Creditos.GastarCreditos(30);
        Assert.Equal(0, PlayerPrefs.GetInt("Creditos"));
        Creditos.CalcularCreditosObtenidos(3, 2);
        // For the inputs 3 and 2 the partial credits are expected to be 25.
        Assert.Equal(25, Creditos.creditosParciales);
    }

    [Fact]
    public void Nivel_CaminoEncadenado_Ramas_CheckpointsYMeta_LimpiarYRegenerar()
    {
        Limpiar();
        Cargar(1);
        var creador = Creadorniveles.SharedInstance;
        var camino = creador.plataformasCreadas;
        Assert.Equal(7, camino.Count);
        Cerca(creador.inicioNivel.finPlat.position, camino[0].inicioPlat.position);
        // Every platform must start exactly where the previous one ends, so the path has no gaps.
        for (int i = 1; i < camino.Count; i++) Cerca(camino[i - 1].finPlat.position, camino[i].inicioPlat.position);
        // The 7 platforms of the main path plus 6 others, which include the branch.
        Assert.Equal(7 + 6, creador.todasLasPlataformas.Count);
        var rama = creador.segundoCamino;
        // The branch begins 17 units back along z from the end of the fifth main platform.
        Cerca(camino[4].finPlat.position - new Vector3(0, 0, 17), rama[0].inicioPlat.position);
        Cerca(rama[0].finPlat.position, rama[1].inicioPlat.position);
        // Checkpoints float 5 units above the fourth child of the fourth and sixth main platforms.
        Cerca(camino[3].transform.GetChild(3).position + new Vector3(0, 5, 0), creador.cheekpointyFinal[0].transform.position);
        Cerca(camino[5].transform.GetChild(3).position + new Vector3(0, 5, 0), creador.cheekpointyFinal[1].transform.position);
        Transform ultima = camino[6].transform;
        // The finish sits on the second-to-last child of the last platform.
        Cerca(ultima.GetChild(ultima.childCount - 2).position, GameObject.FindGameObjectWithTag("Finish").transform.position);

        // Spawns an enemy so that LimpiarNivel is also shown to remove objects tagged Enemigo.
        Object.Instantiate(Encontrar<GeneradorEnemigos>().enemigo[0]);
        Plataforma primera = camino[0];
        creador.LimpiarNivel();
        // Destroyed objects vanish only after a frame, and the == null check relies on Unity's
        // equality for destroyed objects, which a plain Assert.Null would not see.
        Correr(Paso);
        Assert.True(primera == null);
        Assert.Null(GameObject.FindGameObjectWithTag("Finish"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemigo"));
        creador.GenerarNivelCompleto();
        // camino is the same list instance, so regeneration refills it rather than replacing it.
        Assert.Equal(7, camino.Count);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Finish"));
    }

    [Fact]
    public void CheekPointManager_JuntaLosCheckpointsDelNivel()
    {
        Limpiar();
        Cargar(1);
        Correr(Paso);
        Assert.Equal(2, Encontrar<CheekPointManager>().listaCheekpoints.Length);
    }

    [Fact]
    public void CheekPoint_PrimeraEntradaDaRespawnVidaYApagaParticulas_SoloUnaVez()
    {
        Jugando();
        var jugador = PlayerStats.SharedInstance;
        var punto = Creadorniveles.SharedInstance.cheekpointyFinal[0].GetComponent<CheekPoints>();
        jugador.VidaActual = 250;
        jugador.transform.position = punto.transform.position;
        Correr(0.1f);
        // The player's respawn becomes the same Transform object as the checkpoint's, not only the
        // same position.
        Assert.Same(punto.RespawnPoint, jugador.InicioPos);
        // Health goes from 250 back to the full 300.
        Assert.Equal(300, jugador.VidaActual);
        Assert.False(punto.particula.isPlaying);
        jugador.VidaActual = 100;
        jugador.transform.position = Vector3.zero;
        // Leaving for a frame before re-entering makes the second trigger a fresh entry, so
        // unchanged health proves the reward is given once.
        Correr(0.1f);
        jugador.transform.position = punto.transform.position;
        Correr(0.1f);
        Assert.Equal(100, jugador.VidaActual);
    }

    [Fact]
    public void Meta_DaCreditosYLimpiaElNivel_CambiarNivelGeneraOtroYEncuentraSuMeta()
    {
        Jugando();
        var jugador = PlayerStats.SharedInstance;
        // Records one death before the finish so the award is computed with a non-zero death
        // count.
        LvlManager.sumarMuertes();
        jugador.transform.position = GameObject.FindGameObjectWithTag("Finish").transform.position;
        Correr(0.1f);
        Assert.Equal(1 + 10 + (0 + 10), Creditos.Puntos);
        Assert.True(LvlInterface.SharedInstance.panelGanar.activeSelf);
        Assert.Empty(Creadorniveles.SharedInstance.todasLasPlataformas);
        Assert.Null(GameObject.FindGameObjectWithTag("Finish"));
        // After clearing, the player is put back at the level start.
        Cerca(Creadorniveles.SharedInstance.inicioNivel.transform.position, jugador.transform.position);

        Boton("Continuar").onClick.Invoke();
        Boton("Siguiente").onClick.Invoke();
        Assert.Equal(1, LvlManager.SharedInstance.nivel);
        Assert.Equal(13, Creadorniveles.SharedInstance.todasLasPlataformas.Count);
        Boton("Ready").onClick.Invoke();
        Correr(5.1f);
        jugador.transform.position = GameObject.FindGameObjectWithTag("Finish").transform.position;
        Correr(0.1f);
        // The 21 from the first exit carries over, and the remaining terms are the award for the
        // second exit after nivel became 1.
        Assert.Equal(21 + 0 + 10 + (1 + 10), Creditos.Puntos);
    }

    [Fact]
    public void LvlInterface_PanelesEscalaDeTiempoNivelBarraYPerder()
    {
        Limpiar();
        Cargar(1);
        Correr(Paso);
        var ui = LvlInterface.SharedInstance;
        var jugador = PlayerStats.SharedInstance;
        // Time stays frozen until Ready is pressed.
        Assert.Equal(0, Time.timeScale);
        Boton("Ready").onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.panelReady.activeSelf);
        jugador.VidaActual = 10;
        Boton("Jugar").onClick.Invoke();
        Assert.False(ui.panelJugar.activeSelf);
        // Jugar restores full health, 300, even from 10.
        Assert.Equal(300, jugador.VidaActual);
        jugador.VidaActual = 150;
        LvlManager.SharedInstance.nivel = 4;
        Correr(0.1f);
        Assert.InRange(ui.Barravida.fillAmount, 0.6f, 0.9f);
        Assert.Equal("4", ui.txtnivel.text);

        ui.Gano();
        Assert.True(ui.panelGanar.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Boton("Continuar").onClick.Invoke();
        Assert.True(ui.panelNivel.activeSelf);
        ui.SiguienteNivel();
        Assert.True(ui.panelReady.activeSelf);
        // SiguienteNivel shows Ready again but leaves time at half speed, not frozen.
        Assert.Equal(0.5f, Time.timeScale);

        jugador.VidaActual = 0;
        // Zero health is noticed on the next frame, which opens the lose panel and freezes time.
        Correr(Paso);
        Assert.True(ui.panelPerder.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Boton("VolverInicio").onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        Correr(Paso);
        Assert.NotNull(Encontrar<MenuPrincipal>());
    }
}
