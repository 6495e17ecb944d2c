/*
 * Checks that each scene, loaded under a chosen system language, fills its texts in that language.
 * It also checks that the program's entry point, run on an action file, gets from the menu scene
 * to the level scene and its starting question without errors.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EscenasPruebas
{
    [Fact]
    public void ElMenuCargaConLosTextosDelIdioma()
    {
        // Spanish is set as the system language, so the expected strings below are Spanish.
        Juego.Nuevo(SystemLanguage.Spanish);
        Juego.Escena("1Menu principal");
        Idioma idioma = Juego.S<Idioma>();
        Assert.Equal("Jugar", idioma.CanvasTextos[1].text);
        Assert.Equal("Atrás", idioma.TextoAtras.text);
        Assert.Equal("+ Agregar", idioma.TextoAgregar1.text);
        Assert.Equal("Tamaño aleatorio", Juego.S<VentanaTablero>().TextoTamanioAleatorio);
        Assert.Equal("Velocidad: Normal", Juego.S<EditarVelocidad>().TextoVelocidadxD.text);
        Juego.SinExcepciones();
    }

    [Fact]
    public void ElNivelCargaConLosTextosDelIdioma()
    {
        Juego.Nuevo(SystemLanguage.English);
        Juego.Escena("2Nivel");
        CargarIdioma idioma = Juego.S<CargarIdioma>();
        Assert.Equal("Menu", idioma.TextoMenu.text);
        Assert.Equal("Me", Juego.S<QuienComienzaPrimero>().TextoYo);
        Assert.Equal("Number:", Juego.S<ManagerJuego>().TextoNumero);
        Assert.Equal("Play", Juego.S<CargarJugadores>().TextoJugar);
        // After the scene's first second, the window asking who starts first must already be
        // shown.
        Assert.True(Juego.S<QuienComienzaPrimero>().VentanaQuienComienzaPrimero.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void ElEjemploLlegaDelMenuAQuienComienza()
    {
        Juego.Nuevo(SystemLanguage.Spanish);
        // A random name keeps the action file of one run apart from any other.
        string acciones = Path.Combine(Path.GetTempPath(), "acciones-" + System.Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(acciones, "pulsar Comenzar\nesperar 1\n");
        // The arguments are the data folder after --datos and then the action file; an exit code
        // of 0 means the run finished normally.
        Assert.Equal(0, Programa.Main(new[] { "--datos", Juego.Datos, acciones }));
        string salida = Juego.Salida.ToString();
        Assert.Contains("[escena] 1Menu principal", salida);
        Assert.Contains("[escena] 2Nivel", salida);
        Assert.Contains("¿Quién comienza primero?", salida);
        // Script failures appear only as text in the output, so the test searches the output for
        // them.
        Assert.DoesNotContain("Exception", salida);
        Assert.DoesNotContain("[error]", salida);
    }
}
