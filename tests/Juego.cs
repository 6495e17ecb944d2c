// What every test shares: a fresh data folder and output for each test, both scenes registered
// through the example's scene code, and short ways to reach the scene's scripts.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Juego
{
    public static StringWriter Salida;
    public static string Datos;

    // A new install: nothing saved yet, the given system language.
    public static void Nuevo(SystemLanguage idioma = SystemLanguage.Spanish)
    {
        Host.Reset();
        Datos = Path.Combine(Path.GetTempPath(), "dados-prueba-" + Guid.NewGuid().ToString("N"));
        Host.PersistentDataPath = Datos;
        Host.SystemLanguage = idioma;
        Salida = new StringWriter();
        Host.Output = Salida;
        EscenaNivel.Jugadores = 2;
        EscenaNivel.Dados = 1;
        EscenaNivel.Humanos = new[] { true, false, false, false };
        EscenaMenu.Registrar();
        EscenaNivel.Registrar();
    }

    // Loads a scene and lets it run its first second.
    public static void Escena(string nombre)
    {
        Host.LoadScene(nombre);
        Host.Run(1);
    }

    // A later start of the game on the same data.
    public static void Reiniciar(string escena = "1Menu principal")
    {
        Host.Reset();
        EscenaMenu.Registrar();
        EscenaNivel.Registrar();
        Escena(escena);
    }

    public static T S<T>() where T : Component => Arte.Scripts.GetComponent<T>();

    public static bool Dijo(string texto) => Salida.ToString().Contains(texto);

    // The stand-in logs a script's exception as a line instead of throwing it
    public static void SinExcepciones() => Assert.DoesNotContain("Exception", Salida.ToString());
}
