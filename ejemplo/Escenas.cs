/*
 * The build's scenes for the start, set up as the editor would set them: objects, components,
 * inspector values, prefabs with blank placeholder shapes, and buttons wired to their handlers.
 * Scene 0 is the main menu, scene 1 the level.
 */
using System.Reflection;
using CheckPoint;
using evrolio;
using Manager;
using Niveles;
using SciFiArsenal;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code. Every helper makes objects that start active and, unless a parent is
/// passed, are scene roots; prefabs come from GameObject.NuevoPrefab instead and stay out of the
/// scene until copied.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// The order is the scene number: the start hands this array to the player and loads entry 0,
    /// so moving an entry changes which scene a number builds.
    /// </summary>
    public static readonly System.Action[] Lista = { Menu, Nivel };

    /// <summary>
    /// One object carries both Creditos and MenuPrincipal. Only the Play button is stored in
    /// principal.boton; the Tutorial button is just wired to its handler.
    /// </summary>
    public static void Menu()
    {
        var menu = Objeto("Menu");
        menu.AddComponent<Creditos>();
        var principal = menu.AddComponent<MenuPrincipal>();
        principal.panel = Panel("PanelMenu", null, true);
        principal.panelTutorial = Panel("PanelTutorial", null, false);
        principal.boton = Boton("Play", null, principal.jugar);
        Boton("Tutorial", null, principal.IrATutorial);
    }

    /// <summary>
    /// Builds in dependency order: the start platform first, since the start point is its child,
    /// then the player, whose PlayerStats later goes to both LvlInterface and GameManager.
    /// </summary>
    public static void Nivel()
    {
        var platInicio = Plataforma(Objeto("PlatInicio"), 20);
        platInicio.tag = "Respawn";
        // Local (0, 1, 5) under a platform at the origin gives world (0, 1, 5), the same spot
        // where the player is created below.
        Transform puntoInicio = Objeto("PuntoInicio", platInicio.transform, 0, 1, 5).transform;

        var jugador = Objeto("Player", null, 0, 1, 5);
        jugador.tag = "Player";
        // The player's y of 1 is within the start's 1.01 threshold, so it begins grounded and
        // stays so while it keeps that height.
        jugador.AddComponent<CharacterController>().isGrounded = true;
        // With gravity off, the stub's fixed step changes this body's velocity only through
        // AddForce.
        jugador.AddComponent<Rigidbody>().useGravity = false;
        jugador.AddComponent<NavMeshAgent>();
        var stats = jugador.AddComponent<PlayerStats>();
        stats.vidas = 3;
        // The chain sets VidaActual first, then VidaMax, so both start at 300.
        stats.VidaMax = stats.VidaActual = 300;
        stats.fuerza = 5;
        // Both fields hold the same Transform, the start platform's child, not a copy of its
        // position.
        stats.PosicionInicial = stats.InicioPos = puntoInicio;
        var movimiento = jugador.AddComponent<Movimiento>();
        movimiento.vel = 10;
        movimiento.velrotacion = 180;
        movimiento.jumpForce = 8;
        movimiento.gravedad = 20;
        var disparar = jugador.AddComponent<Disparar>();
        // Bullet prefabs are trigger spheres of radius 0.3 without gravity. Both get
        // BalasInstanciador, so a fired copy of either reacts to an enemy it enters.
        disparar.bala = Bala("Bala");
        disparar.bala2 = Bala("Bala2");
        disparar.bala.AddComponent<BalasInstanciador>();
        disparar.bala2.AddComponent<BalasInstanciador>();
        // Cannons sit 0.5 to each side, 0.5 up and 1 ahead, and each aim point has the same side
        // offset 40 ahead, so (0.5, 0.5, 1) to (0.5, 0.5, 40) runs straight forward. As children,
        // they follow the player.
        disparar.disparador = Objeto("Cañon", jugador.transform, 0.5f, 0.5f, 1).transform;
        disparar.disparador2 = Objeto("Cañon2", jugador.transform, -0.5f, 0.5f, 1).transform;
        disparar.target1 = Objeto("Mira1", jugador.transform, 0.5f, 0.5f, 40).transform;
        disparar.target2 = Objeto("Mira2", jugador.transform, -0.5f, 0.5f, 40).transform;
        disparar.velTiro = 2000;
        disparar.velTiro2 = 1500;
        disparar.deadTime = 2;
        disparar.cargador2 = 10;

        // The player at (0, 1, 5) plus the offset (0, 5, -10) gives (0, 6, -5), so the camera
        // starts where its arm places it.
        var camara = Objeto("Main Camera", null, 0, 6, -5);
        camara.AddComponent<Camera>();
        var brazo = camara.AddComponent<BrazoCamara>();
        brazo.offset = new Vector3(0, 5, -10);
        brazo.lentitud = 0.1f;
        camara.AddComponent<CerradorGame>();

        // Platforms: child 3 holds a checkpoint, the second-to-last child the goal.
        var generador = Objeto("GeneradorNivel");
        var creador = generador.AddComponent<Creadorniveles>();
        creador.inicioNivel = platInicio;
        creador.primerPlataforma = Plataforma(GameObject.NuevoPrefab("Plataforma20"), 20);
        // The first platform also goes into the pool, which then holds a 20-long and a 30-long
        // prefab.
        creador.poolplataformas.Add(creador.primerPlataforma);
        creador.poolplataformas.Add(Plataforma(GameObject.NuevoPrefab("Plataforma30"), 30));
        creador.cantPlatadormas = 7;
        creador.cantCheekPoint = 2;
        creador.Cheekpoint = GameObject.NuevoPrefab("CheekPoint");
        Caja(creador.Cheekpoint, 4, 8, 4, true);
        var cheekPoint = creador.Cheekpoint.AddComponent<CheekPoints>();
        Objeto("Particulas", creador.Cheekpoint.transform).AddComponent<ParticleSystem>();
        // The trigger box spans y -4 to 4, so PuntoRespawn at local y -4 lies on its bottom face.
        cheekPoint.RespawnPoint = Objeto("PuntoRespawn", creador.Cheekpoint.transform, 0, -4, 0).transform;
        creador.finallvl = GameObject.NuevoPrefab("Meta");
        creador.finallvl.tag = "Finish";
        Caja(creador.finallvl, 4, 4, 4, true);
        creador.finallvl.AddComponent<CambiadorNivel>();
        generador.AddComponent<CheekPointManager>();

        var lvlManager = Objeto("LvlManager").AddComponent<LvlManager>();
        var interfaz = Objeto("LvlInterface").AddComponent<LvlInterface>();
        interfaz.jugador = stats;
        // Of the interface panels, only PanelReady starts shown.
        interfaz.panelReady = Panel("PanelReady", null, true);
        Boton("Ready", interfaz.panelReady, interfaz.Ready);
        interfaz.panelJugar = Panel("PanelJugar", null, false);
        Boton("Jugar", interfaz.panelJugar, interfaz.Jugar);
        interfaz.panelGanar = Panel("PanelGanar", null, false);
        interfaz.creditos = Texto("TextoCreditos", interfaz.panelGanar);
        Boton("Continuar", interfaz.panelGanar, interfaz.ContinuarAlOtroLvl);
        interfaz.panelNivel = Panel("PanelNivel", null, false);
        // Two listeners, added in this order: SiguienteNivel, then CambiarNivel.
        Boton("Siguiente", interfaz.panelNivel, interfaz.SiguienteNivel, lvlManager.CambiarNivel);
        interfaz.panelPerder = Panel("PanelPerder", null, false);
        interfaz.boton = Boton("VolverInicio", interfaz.panelPerder, interfaz.VolverInicio);
        interfaz.txtnivel = Texto("TextoNivel");
        interfaz.Barravida = Objeto("BarraVida").AddComponent<Image>();
        // A parentless button, so the start's digit keys can trigger a jump.
        Boton("Saltar", null, movimiento.Saltar);
        Texto("Municion1");
        Texto("Municion2");

        var partida = Objeto("GameManager").AddComponent<GameManager>();
        partida.panel = Panel("PanelCuenta", null, true);
        // Index order matters: 0 Ya, 1 Uno, 2 Dos, 3 Tres, 4 the Mensaje text's object.
        partida.numeros = new[] { Panel("Ya", null, false), Panel("Uno", null, false), Panel("Dos", null, false), Panel("Tres", null, false), Texto("Mensaje").gameObject };
        // Panel hides its object on request but Texto does not, so index 4 is hidden by hand.
        partida.numeros[4].SetActive(false);
        partida.reloj = Texto("Reloj");
        partida.cronometro = 180;
        partida.barraVida = Objeto("BarraVidaHUD").AddComponent<Image>();
        partida.jugador = stats;

        GameObject explosion = GameObject.NuevoPrefab("Explosion"), balaEnemiga = Bala("BalaEnemiga"), balaEnemiga2 = Bala("BalaEnemiga2");
        var enemigos = Objeto("GeneradorEnemigos", null, 0, 1, 70).AddComponent<GeneradorEnemigos>();
        // Index 0 is the Robot, which is not kamikaze; index 1 is the Kamikaze. Both share one
        // explosion and one pair of enemy bullets.
        enemigos.enemigo = new[] { Enemigo("Robot", false, explosion, balaEnemiga, balaEnemiga2), Enemigo("Kamikaze", true, explosion, balaEnemiga, balaEnemiga2) };
        enemigos.cantidadEnmigos = 3;
        enemigos.dificultad = 1;
        enemigos.tiempoDeEspera = 8;

        // Centred at (0, -30, 80) with size 400, 10, 400, it covers x -200 to 200, y -35 to -25
        // and z -120 to 280.
        Caja(Objeto("KillZone", null, 0, -30, 80), 400, 10, 400, true).gameObject.AddComponent<KillZone>();
        var transportador = Objeto("Transportador", null, 8, 1, 5);
        Caja(transportador, 2, 2, 2, true);
        // Local (-8, 0, 45) from the unrotated Transportador at (8, 1, 5) puts Destino at world
        // (0, 1, 50).
        Objeto("Destino", transportador.transform, -8, 0, 45);
        transportador.AddComponent<Transportador>().efecto = GameObject.NuevoPrefab("EfectoTransporte");
        var movil = Objeto("PlataformaMovil", null, -12, 0, 40);
        // Not a trigger: the stub physics step skips pairs where neither collider is a trigger.
        Caja(movil, 6, 1, 6, false);
        movil.AddComponent<Oscillator>().m_Period = 4;
    }

    /// <summary>
    /// Returns the Enemigo component, not the object. Every enemy gets a radius-1 sphere, agent
    /// speed 3 and bullet speeds of 500.
    /// </summary>
    static Enemigo Enemigo(string nombre, bool kamikaze, GameObject explosion, GameObject bala, GameObject bala2)
    {
        var g = GameObject.NuevoPrefab(nombre);
        g.tag = "Enemigo";
        g.AddComponent<SphereCollider>().radius = 1;
        g.AddComponent<NavMeshAgent>().speed = 3;
        var enemigo = g.AddComponent<Enemigo>();
        enemigo.explosion = explosion;
        g.AddComponent<MovEnemigo>().esKamikase = kamikaze;
        var dispara = g.AddComponent<DispararEnemigo>();
        dispara.bala = bala;
        dispara.bala2 = bala2;
        dispara.velTiro = dispara.velTiro2 = 500;
        dispara.deadTime = 3;
        // spawnPosition is not public, so reflection sets it. A misspelled name makes GetField
        // return null, and SetValue then throws NullReferenceException.
        Campo(dispara, "spawnPosition", Objeto("Cañon", g.transform, 0, 0.5f, 1.5f).transform);
        return enemigo;
    }

    /// <summary>
    /// Children are made in the order Inicio, Fin, Suelo, Centro, Baranda, indices 0 to 4, so
    /// Centro is both child 3 and the second-to-last. Adding a child here shifts that.
    /// </summary>
    static Plataforma Plataforma(GameObject raiz, float largo)
    {
        var plataforma = raiz.AddComponent<Plataforma>();
        plataforma.inicioPlat = Objeto("Inicio", raiz.transform).transform;
        plataforma.finPlat = Objeto("Fin", raiz.transform, 0, 0, largo).transform;
        // For largo 20, the floor is centred at (0, -0.5, 10) with size 10, 1, 20: x -5 to 5, top
        // at y 0, z 0 to 20, matching Inicio and Fin.
        Caja(Objeto("Suelo", raiz.transform, 0, -0.5f, largo / 2), 10, 1, largo, false);
        Objeto("Centro", raiz.transform, 0, 0, largo / 2);
        Caja(Objeto("Baranda", raiz.transform, 5, 0.5f, largo / 2), 0.2f, 1, largo, false);
        return plataforma;
    }

    static GameObject Bala(string nombre)
    {
        var g = GameObject.NuevoPrefab(nombre);
        var esfera = g.AddComponent<SphereCollider>();
        esfera.radius = 0.3f;
        esfera.isTrigger = true;
        g.AddComponent<Rigidbody>().useGravity = false;
        return g;
    }

    /// <summary>
    /// x, y and z are local to padre when one is given, and world coordinates otherwise.
    /// </summary>
    static GameObject Objeto(string nombre, Transform padre = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(nombre);
        if (padre != null) g.transform.SetParent(padre, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static BoxCollider Caja(GameObject g, float x, float y, float z, bool trigger)
    {
        var caja = g.AddComponent<BoxCollider>();
        caja.size = new Vector3(x, y, z);
        caja.isTrigger = trigger;
        return caja;
    }

    /// <summary>
    /// The Image is what puts a shown panel in the start's bracketed list.
    /// </summary>
    static GameObject Panel(string nombre, GameObject padre, bool activo)
    {
        var g = Objeto(nombre, padre?.transform);
        g.AddComponent<Image>();
        g.SetActive(activo);
        return g;
    }

    static Button Boton(string nombre, GameObject padre, params UnityAction[] acciones)
    {
        var boton = Objeto(nombre, padre?.transform).AddComponent<Button>();
        foreach (var accion in acciones) boton.onClick.AddListener(accion);
        return boton;
    }

    static TMP_Text Texto(string nombre, GameObject padre = null) => Objeto(nombre, padre?.transform).AddComponent<TMP_Text>();

    /// <summary>Sets a private serialized field, as the editor does.</summary>
    public static void Campo(object componente, string nombre, object valor) =>
        componente.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(componente, valor);
}
