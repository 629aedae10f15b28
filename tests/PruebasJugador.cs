// Jobs 8 to 12: the match HUD, the player's health, movement and jump, the direct mover and weapons.
using evrolio;
using Manager;
using TMPro;
using UnityEngine;
using Xunit;
using static Motor;

public class PruebasJugador
{
    [Fact]
    public void GameManager_CuentaAtrasRelojYBarra_PerdisteSaleConCodigo2()
    {
        Jugando();
        var partida = Encontrar<GameManager>();
        partida.cronometro = 125.7f;
        PlayerStats.SharedInstance.VidaActual = 150;
        Correr(1.5f);
        Assert.True(partida.numeros[3].activeSelf);
        Correr(1);
        Assert.True(partida.numeros[2].activeSelf);
        Assert.False(partida.numeros[3].activeSelf);
        Correr(1);
        Assert.True(partida.numeros[1].activeSelf);
        Assert.False(partida.numeros[2].activeSelf);
        Correr(1);
        Assert.True(partida.numeros[0].activeSelf);
        Assert.False(partida.panel.activeSelf);
        Correr(1);
        Assert.False(partida.numeros[0].activeSelf);
        Assert.Equal("02:05", partida.reloj.text);
        Assert.InRange(partida.barraVida.fillAmount, 0.5f, 0.51f);

        // The level panels freeze time at zero health; the match runs without them.
        LvlInterface.SharedInstance.gameObject.SetActive(false);
        PlayerStats.SharedInstance.VidaActual = 0;
        Correr(1.9f);
        Assert.Equal("Perdiste", partida.numeros[4].GetComponent<TMP_Text>().text);
        Assert.True(partida.panel.activeSelf);
        Assert.False(Application.salir);
        Correr(0.2f);
        Assert.Equal(2, Application.codigoSalida);
    }

    [Fact]
    public void GameManager_TiempoAgotadoGanasteSaleConCodigo1_EscapeSale()
    {
        Jugando();
        GameObject.Find("Main Camera").SetActive(false);
        Input.teclas.Add(KeyCode.Escape);
        Correr(Paso);
        Assert.True(Application.salir);
        Application.salir = false;
        var partida = Encontrar<GameManager>();
        partida.cronometro = 0.5f;
        Correr(5.6f);
        Assert.Equal("Ganaste", partida.numeros[4].GetComponent<TMP_Text>().text);
        Assert.False(Application.salir);
        Correr(2.1f);
        Assert.True(Application.salir);
        Assert.Equal(1, Application.codigoSalida);
    }

    [Fact]
    public void PlayerStats_DanioYPerder_VidaHastaElMaximo_VolverAlInicio_CaidaRespawn()
    {
        Jugando();
        var jugador = PlayerStats.SharedInstance;
        jugador.SufrirDaño(250);
        Assert.False(jugador.perder);
        jugador.SufrirDaño(60);
        Assert.True(jugador.perder);
        jugador.SufrirDaño(5);
        Assert.Equal(-10, jugador.VidaActual);
        jugador.VidaActual = 250;
        jugador.GanarVida();
        Assert.Equal(300, jugador.VidaActual);
        jugador.VidaActual = 100;
        jugador.GanarVida();
        Assert.Equal(200, jugador.VidaActual);
        jugador.SetToMaxLife();
        Assert.Equal(300, jugador.VidaActual);
        jugador.transform.position = new Vector3(9, 9, 9);
        jugador.VolverAlInicio();
        Cerca(jugador.PosicionInicial.position, jugador.transform.position);

        jugador.GetComponent<CharacterController>().isGrounded = false;
        jugador.GetComponent<Rigidbody>().velocity = new Vector3(0, -0.1f, 0);
        Correr(1.4f);
        Assert.Equal(300, jugador.VidaActual);
        Correr(0.2f);
        Assert.Equal(200, jugador.VidaActual);
        Cerca(jugador.InicioPos.position, jugador.transform.position);
    }

    [Fact]
    public void Movimiento_TrasCincoSegundosGiraYCamina_TransportarMueve()
    {
        Jugando();
        Transform jugador = PlayerStats.SharedInstance.transform;
        Vector3 inicio = jugador.position;
        Input.ejes["Vertical"] = 1;
        Correr(4.8f);
        Cerca(inicio, jugador.position);
        Correr(1);
        Assert.InRange(jugador.position.z - inicio.z, 5, 10);
        Input.ejes["Vertical"] = 0;
        Input.ejes["Horizontal"] = 1;
        Correr(0.5f);
        Cerca(Vector3.right, jugador.forward);
        jugador.GetComponent<Movimiento>().Transportar(new Vector3(3, 4, 5));
        Cerca(new Vector3(3, 4, 5), jugador.position);
    }

    [Fact]
    public void Saltar_DesdeElSueloSubeYLuegoCae_EnElAireNoSalta()
    {
        Jugando();
        Correr(5);
        Transform jugador = PlayerStats.SharedInstance.transform;
        var ch = jugador.GetComponent<CharacterController>();
        float suelo = jugador.position.y;
        ch.isGrounded = false;
        Boton("Saltar").onClick.Invoke();
        Correr(0.2f);
        Assert.True(jugador.position.y < suelo);
        ch.isGrounded = true;
        Correr(Paso);
        suelo = jugador.position.y;
        Correr(0.5f);
        Assert.Equal(suelo, jugador.position.y);
        Boton("Saltar").onClick.Invoke();
        ch.isGrounded = false;
        Correr(0.2f);
        float alto = jugador.position.y;
        Assert.True(alto > suelo + 0.5f);
        Correr(1);
        Assert.True(jugador.position.y < alto);
    }

    [Fact]
    public void ObjetivoPlayer_GiraYAvanzaConLosEjes()
    {
        Limpiar();
        var objetivo = new GameObject("Objetivo").AddComponent<ObjetivoPlayer>();
        objetivo.vel = 6;
        objetivo.velrotacion = 180;
        Input.ejes["Horizontal"] = 1;
        Correr(0.5f);
        Cerca(Vector3.right, objetivo.transform.forward);
        Input.ejes["Horizontal"] = 0;
        Input.ejes["Vertical"] = 1;
        Correr(1);
        Cerca(Vector3.right * 6, objetivo.transform.position, 0.1f);
    }

    [Fact]
    public void Disparar_LaBalaHiereAlEnemigoPorFuerza_LaMuerteCuentaUnaVez()
    {
        Jugando();
        // Loading the level again must not count a kill twice.
        Cargar(1);
        Correr(Paso);
        Boton("Ready").onClick.Invoke();
        Correr(5);
        Transform jugador = PlayerStats.SharedInstance.transform;
        var enemigo = Object.Instantiate(Encontrar<GeneradorEnemigos>().enemigo[0], jugador.position + new Vector3(0.5f, 0.5f, 15), Quaternion.identity);
        enemigo.dificultad = 1;
        Correr(Paso);
        var vida = typeof(Enemigo).GetField("vida", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        vida.SetValue(enemigo, 1000f);
        Input.teclas.Add(KeyCode.N);
        Correr(0.6f);
        Assert.Equal(1000 - 20 * 5, Leer<float>(enemigo, "vida"));
        Input.teclas.Add(KeyCode.M);
        Correr(0.6f);
        Assert.Equal(900 - 20 * 5 * 1.7f, Leer<float>(enemigo, "vida"), 3);
        vida.SetValue(enemigo, 50f);
        Input.teclas.Add(KeyCode.N);
        Correr(0.6f);
        Assert.False(enemigo.vive);
        Input.teclas.Add(KeyCode.N);
        Correr(0.3f);
        Assert.Equal(1, Muertes());
    }

    [Fact]
    public void Disparar_Cadencia_CargadoresDe30Y10SeRecarganEn4Segundos()
    {
        Jugando();
        Correr(5);
        var arma = Encontrar<Disparar>();
        Input.teclas.Add(KeyCode.N);
        Correr(Paso);
        Input.teclas.Add(KeyCode.N);
        Correr(Paso);
        Assert.Equal(29, arma.cargador);
        arma.cargador = arma.cargador2 = 0;
        Correr(Paso);
        Assert.Equal("R", arma.municion1.text);
        Assert.Equal(Color.red, arma.municion2.color);
        Correr(3.9f);
        Assert.Equal(0, arma.cargador);
        Correr(0.2f);
        Assert.Equal("30", arma.municion1.text);
        Assert.Equal("10", arma.municion2.text);
        Assert.Equal(Color.green, arma.municion1.color);
    }
}
