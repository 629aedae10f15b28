// Jobs 18 to 22: teleporter, follow camera, oscillator, quitting on Escape and the joysticks.
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Motor;

/// <summary>
/// The tests drive gameplay components through the static Motor helpers. Each test starts with
/// Jugando or Limpiar and then places objects or sets fields. Correr then advances time, and Cerca
/// or xUnit asserts check the resulting positions, flags or visibility.
/// </summary>
public class PruebasVarias
{
    [Fact]
    public void Transportador_EfectoBajoElDestino_ElJugadorVaAlPrimerHijo()
    {
        Jugando();
        var transportador = Encontrar<Transportador>();
        Transform jugador = PlayerStats.SharedInstance.transform;
        jugador.position = transportador.transform.position;
        // A 0.05 second run is enough for the teleport to have happened. It is short enough that
        // the effect checked below still exists.
        Correr(0.05f);
        Cerca(transportador.transform.GetChild(0).position, jugador.position);
        var efecto = GameObject.Find("EfectoTransporte");
        // The effect is expected 10 units below the destination child.
        Cerca(transportador.hijo.position - new Vector3(0, 10, 0), efecto.transform.position);
        Correr(2);
        // Two more seconds must be enough for the effect object to be gone.
        Assert.True(efecto == null);
    }

    [Fact]
    public void BrazoCamara_SeAcercaAlJugadorMasOffsetYLoMira()
    {
        Jugando();
        Transform camara = GameObject.Find("Main Camera").transform;
        Transform jugador = PlayerStats.SharedInstance.transform;
        jugador.position = new Vector3(20, 1, 5);
        // This is the player position plus an offset of (0, 5, -10): (20, 1, 5) + (0, 5, -10) =
        // (20, 6, -5).
        var destino = new Vector3(20, 6, -5);
        Correr(Paso);
        // After one step the camera must have moved partway, between 1 and 19.9 units from the
        // target, so it neither stays put nor snaps there.
        Assert.InRange(Vector3.Distance(camara.position, destino), 1, 19.9f);
        Cerca((jugador.position - camara.position).normalized, camara.forward);
        Correr(2);
        Cerca(destino, camara.position);
    }

    [Fact]
    public void Oscillator_SenoAlrededorDeSuInicio()
    {
        Limpiar();
        var oscilador = new GameObject("Movil").AddComponent<Oscillator>();
        oscilador.transform.position = new Vector3(1, 2, 3);
        oscilador.m_Amplitude = 2;
        oscilador.m_Period = 4;
        oscilador.m_Direction = Vector3.right;
        Correr(1);
        // With period 4, t = 1 is a quarter cycle, where the sine is 1, so x = 1 + 2·1 = 3.
        Cerca(new Vector3(3, 2, 3), oscilador.transform.position);
        Correr(2);
        // At t = 3 the sine is -1, so x = 1 - 2 = -1.
        Cerca(new Vector3(-1, 2, 3), oscilador.transform.position);
    }

    [Fact]
    public void CerradorGame_EscapeSale()
    {
        Limpiar();
        new GameObject("Cerrador").AddComponent<CerradorGame>();
        Correr(Paso);
        Assert.False(Application.salir);
        Input.teclas.Add(KeyCode.Escape);
        // The key press takes effect only once a step has run.
        Correr(Paso);
        Assert.True(Application.salir);
    }

    /// <summary>
    /// The 100x100 background gives a handle travel radius of 50. One step runs before returning.
    /// </summary>
    static T Palanca<T>() where T : Joystick, new()
    {
        var palanca = new GameObject("Palanca").AddComponent<T>();
        palanca.background = new GameObject("Fondo").AddComponent<RectTransform>();
        palanca.background.sizeDelta = new Vector2(100, 100);
        palanca.handle = new GameObject("Mango").AddComponent<RectTransform>();
        Correr(Paso);
        return palanca;
    }

    static PointerEventData En(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    [Fact]
    public void Joysticks_ElMangoSigueElArrastre_BasesQueAparecenYSiguenAlDedo()
    {
        Limpiar();
        var fijo = Palanca<FixedJoystick>();
        fijo.OnPointerDown(En(25, 0));
        Assert.Equal(new Vector2(25, 0), fijo.handle.anchoredPosition);
        fijo.OnDrag(En(300, 0));
        // A drag to x = 300 is clamped to the 50 unit radius.
        Assert.Equal(new Vector2(50, 0), fijo.handle.anchoredPosition);
        fijo.OnPointerUp(En(300, 0));
        Assert.Equal(Vector2.zero, fijo.handle.anchoredPosition);

        var flotante = Palanca<FloatingJoystick>();
        Assert.False(flotante.background.gameObject.activeSelf);
        flotante.OnPointerDown(En(200, 100));
        Assert.True(flotante.background.gameObject.activeSelf);
        Assert.Equal(new Vector2(200, 100), flotante.background.anchoredPosition);
        flotante.OnPointerUp(En(200, 100));
        Assert.False(flotante.background.gameObject.activeSelf);

        var dinamico = Palanca<DynamicJoystick>();
        dinamico.OnPointerDown(En(0, 0));
        dinamico.OnDrag(En(150, 0));
        // The base follows the finger by 150 - 50 = 100, so the handle stays at the rim, 50 from
        // the base.
        Assert.Equal(new Vector2(100, 0), dinamico.background.anchoredPosition);
        Assert.Equal(new Vector2(50, 0), dinamico.handle.anchoredPosition);
        dinamico.OnPointerUp(En(150, 0));
        Assert.False(dinamico.background.gameObject.activeSelf);
    }
}
