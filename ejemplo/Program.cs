/*
 * The start: does the Unity player's part on the engine stand-in. It loads the build's scene 0 and
 * runs the frame loop in real time. Arrows or WASD set the Horizontal and Vertical axes, N, M and
 * Escape are themselves, and a digit clicks the active button shown with it. Once a second it prints
 * the active panels, the buttons, the HUD texts and the player. It ends with Application.Quit's code.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Reproductor.escenas = Escenas.Lista;
SceneManager.LoadScene(0);
var reloj = Stopwatch.StartNew();
float anterior = 0, ultimoEstado = 0, ultimaTecla = 0, horizontal = 0, vertical = 0;
while (!Application.salir)
{
    float ahora = (float)reloj.Elapsed.TotalSeconds;
    var botones = UnityEngine.Object.FindObjectsOfType<Button>();
    while (!Console.IsInputRedirected && Console.KeyAvailable)
    {
        ConsoleKey tecla = Console.ReadKey(true).Key;
        ultimaTecla = ahora;
        if (tecla is ConsoleKey.LeftArrow or ConsoleKey.A) horizontal = -1;
        else if (tecla is ConsoleKey.RightArrow or ConsoleKey.D) horizontal = 1;
        else if (tecla is ConsoleKey.UpArrow or ConsoleKey.W) vertical = 1;
        else if (tecla is ConsoleKey.DownArrow or ConsoleKey.S) vertical = -1;
        else if (tecla == ConsoleKey.N) Input.teclas.Add(KeyCode.N);
        else if (tecla == ConsoleKey.M) Input.teclas.Add(KeyCode.M);
        else if (tecla == ConsoleKey.Escape) Input.teclas.Add(KeyCode.Escape);
        else if (tecla >= ConsoleKey.D1 && tecla - ConsoleKey.D1 < botones.Length) botones[tecla - ConsoleKey.D1].onClick.Invoke();
    }
    // A held key repeats; the axes stay set between its repeats.
    if (ahora - ultimaTecla > 0.15f) horizontal = vertical = 0;
    Input.ejes["Horizontal"] = horizontal;
    Input.ejes["Vertical"] = vertical;
    var jugador = UnityEngine.Object.FindObjectsOfType<PlayerStats>().FirstOrDefault();
    // There is no ground here: the player stands at the platforms' height.
    if (jugador != null) jugador.GetComponent<CharacterController>().isGrounded = jugador.transform.position.y <= 1.01f;
    Reproductor.Fotograma(ahora - anterior);
    anterior = ahora;
    if (ahora - ultimoEstado >= 1)
    {
        ultimoEstado = ahora;
        botones = UnityEngine.Object.FindObjectsOfType<Button>();
        string estado = "[" + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Image>().Select(i => i.name)) + "] "
            + string.Join("  ", botones.Select((b, i) => (i + 1) + ":" + b.name)) + " | "
            + string.Join(" | ", UnityEngine.Object.FindObjectsOfType<TMP_Text>().Select(t => t.name + " " + t.text));
        if (jugador != null) estado += $" | Player {jugador.transform.position} vida {jugador.VidaActual}";
        Console.WriteLine(estado);
    }
    Thread.Sleep(15);
}
return Application.codigoSalida;
