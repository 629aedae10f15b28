// Test helpers: the tests share the engine's static state, so they run one at a time and each
// starts from a clean scene and clean PlayerPrefs, with the start's build list.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Motor
{
    public const float Paso = 1 / 60f;

    public static void Limpiar()
    {
        Reproductor.Reiniciar();
        PlayerPrefs.DeleteAll();
        Creditos.Puntos = 0;
        typeof(LvlManager).GetField("enemigosMuertos", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Reproductor.escenas = Escenas.Lista;
    }

    public static void Cargar(int escena)
    {
        SceneManager.LoadScene(escena);
        Reproductor.Fotograma(0);
    }

    /// <summary>The level scene, started and past its Ready panel.</summary>
    public static void Jugando()
    {
        Limpiar();
        Cargar(1);
        Correr(Paso);
        Boton("Ready").onClick.Invoke();
    }

    public static void Correr(float segundos)
    {
        for (int i = 0; i < Math.Round(segundos / Paso); i++) Reproductor.Fotograma(Paso);
    }

    public static T Encontrar<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>().First();
    public static Button Boton(string nombre) => UnityEngine.Object.FindObjectsOfType<Button>().First(b => b.name == nombre);
    public static T Leer<T>(object objeto, string campo) => (T)objeto.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objeto);
    public static int Muertes() => (int)typeof(LvlManager).GetField("enemigosMuertos", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    public static void Cerca(Vector3 esperado, Vector3 real, float tolerancia = 0.05f) =>
        Assert.True(Vector3.Distance(esperado, real) <= tolerancia, $"esperado {esperado}, es {real}");
}
