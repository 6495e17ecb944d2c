// Autosave and resume, pause windows and ads, saving the random board after the game, and the
// small scripts, each driven from the menu as a player would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ReanudarYPausaPruebas
{
    static string Guardada => Juego.Datos + "/Partida guardada";

    // From the menu (already loaded or not) to the level, first second run.
    static void Comenzar()
    {
        if (Host.ActiveScene != "1Menu principal") Juego.Escena("1Menu principal");
        Arte.Botones["Comenzar"]();
        Host.Run(1);
    }

    static void Tecla(KeyCode tecla)
    {
        Host.PressKey(tecla);
        Host.Run(0.1f);
    }

    static void Hasta(Func<bool> condicion, float segundos = 300)
    {
        for (float t = 0; t < segundos && !condicion(); t += 0.1f) Host.Run(0.1f);
        Assert.True(condicion());
    }

    // Pause, "menu", "save the match?" yes: back in the menu.
    static void GuardarYSalir()
    {
        Tecla(KeyCode.Escape);
        Arte.Botones["GuardarPartida"]();
        Arte.Botones["GuardarSi"]();
        Host.Run(1);
        Assert.Equal("1Menu principal", Host.ActiveScene);
    }

    static ManagerJuego MJ => Juego.S<ManagerJuego>();
    static VentanasPausaYReiniciar Pausa => Juego.S<VentanasPausaYReiniciar>();

    // A random 3x3 match between two AIs, played to its end window.
    static void PartidaAleatoriaHastaElFinal()
    {
        EscenaNivel.Humanos = new[] { false, false, false, false };
        Juego.Escena("1Menu principal");
        if (!Juego.S<VentanaTablero>().ModoAleatorio) Juego.S<VentanaTablero>().BotonBoolAleatorio();
        while (Juego.S<VentanaTablero>().TamanioDelTableroAleatorio != 3) Juego.S<VentanaTablero>().CambiarTamanioDelTableroAleatorio(-1);
        Comenzar();
        Arte.Botones["Quien0"]();
        Hasta(() => MJ.VentanaGanadorEmpate.activeSelf);
    }

    static DatosDeCasilla[] Casillas(GameObject tablero) => tablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero;

    static void IgualesCasillas(DatosDeCasilla[] a, DatosDeCasilla[] b)
    {
        Assert.Equal(a.Length, b.Length);
        for (int i = 0; i < a.Length; i++)
        {
            Assert.Equal(a[i].TableroOcupado, b[i].TableroOcupado);
            Assert.Equal(a[i].Obstaculo, b[i].Obstaculo);
            Assert.Equal(a[i].FlechaAnaranjadaRotacion, b[i].FlechaAnaranjadaRotacion);
        }
    }

    // A match left with "save" goes on where it was at the next start of the level.
    [Fact]
    public void LaPartidaGuardadaSeReanudaDondeQuedo()
    {
        Juego.Nuevo();
        UnityEngine.Random.InitState(7);
        Comenzar();
        Arte.Botones["Quien0"]();
        Arte.Botones["Jugar0"]();
        Hasta(() => Juego.Dijo("turno del jugador numero 1"));
        int casilla = MJ.Datos.DatosDeCadaJugador[0].PosicionDelJugador;
        Vector3 ficha = MJ.FichasJugadores[0].position;
        Vector3 camara = MJ.Camara.position;
        Assert.True(casilla > 0);
        GuardarYSalir();
        Assert.True(File.Exists(Guardada + "/DadosDeLaPartidaGuardada.d"));

        Juego.Salida.GetStringBuilder().Clear();
        Comenzar();
        Assert.True(Juego.Dijo("[V]Partida guardada: Cargando la partida que guarde"));
        Assert.False(Juego.S<QuienComienzaPrimero>().VentanaQuienComienzaPrimero.activeSelf);
        Assert.Equal(casilla, MJ.Datos.DatosDeCadaJugador[0].PosicionDelJugador);
        Assert.True(MJ.FichasJugadores[0].gameObject.activeInHierarchy);
        Assert.True(MJ.FichasJugadores[1].gameObject.activeInHierarchy);
        Assert.Equal(ficha, MJ.FichasJugadores[0].position);
        Assert.Equal(camara, MJ.Camara.position);
        // Mode 2: the same player's turn again (the AI plays it).
        Assert.True(Juego.Dijo("turno del jugador numero 1"));
        Hasta(() => Juego.Dijo("El jugador 1 presiono el boton de Jugar"), 10);
        Juego.SinExcepciones();
    }

    // Modes 1 and 3: "who starts" opens again; a rolled number is shown and the piece moves on.
    [Fact]
    public void ReanudaQuienComienzaYElNumeroTirado()
    {
        Juego.Nuevo();
        UnityEngine.Random.InitState(3);
        Comenzar();
        Vector3 inicio = MJ.FichasJugadores[1].position;
        GuardarYSalir();
        Comenzar();
        Assert.Equal(1, MJ.Datos.MODODEGUARDADO);
        Assert.True(Juego.S<QuienComienzaPrimero>().VentanaQuienComienzaPrimero.activeSelf);
        Assert.True(MJ.FichasJugadores[1].gameObject.activeInHierarchy);
        Assert.Equal(inicio, MJ.FichasJugadores[1].position);

        Arte.Botones["Quien0"]();
        Arte.Botones["Jugar0"]();
        Hasta(() => Juego.Dijo("ModoDeGuardado: 3"));
        int numero = MJ.ResultadoDeLaSumaDeTodosLosDados;
        GuardarYSalir();
        Juego.Salida.GetStringBuilder().Clear();
        Comenzar();
        Assert.Equal(3, MJ.Datos.MODODEGUARDADO);
        GameObject marca = Juego.S<CargarJugadores>().Jugadores[0].ObjNumeroStop;
        Assert.True(marca.activeSelf);
        Assert.EndsWith(" " + numero, marca.transform.GetChild(0).GetComponent<Text>().text);
        Hasta(() => Juego.Dijo("turno del jugador numero 1"), 20);
        Assert.Equal(numero, MJ.Datos.DatosDeCadaJugador[0].PosicionDelJugador);
        Juego.SinExcepciones();
    }

    // A random board comes back from its saved file at its saved size, whatever the menu's
    // size is now; the saved Stop marks are shown again.
    [Fact]
    public void ReanudaElTableroAleatorioYLasMarcasDeStop()
    {
        Juego.Nuevo();
        Juego.Escena("1Menu principal");
        Juego.S<VentanaTablero>().BotonBoolAleatorio();
        for (int i = 0; i < 4; i++) Juego.S<VentanaTablero>().CambiarTamanioDelTableroAleatorio(-1);
        Comenzar();
        GameObject tablero = Juego.S<TableroActualizarTablero>().PrefabTablero;
        Assert.Equal(4, tablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada);
        DatosDeCasilla[] generado = Casillas(tablero);
        Arte.Botones["Quien0"]();
        GuardarYSalir();
        string ruta = Guardada + "/DadosDeLaPartidaGuardada.d";
        File.WriteAllText(ruta, File.ReadAllText(ruta).Replace("\"CastigoStop\":false", "\"CastigoStop\":true"));

        Juego.S<VentanaTablero>().CambiarTamanioDelTableroAleatorio(+3);
        Comenzar();
        tablero = Juego.S<TableroActualizarTablero>().PrefabTablero;
        Assert.Equal(4, tablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada);
        IgualesCasillas(generado, Casillas(tablero));
        Assert.Same(tablero, MJ.ObjPrefabTablero);
        GameObject stop = Juego.S<CargarJugadores>().Jugadores[1].ObjNumeroStop;
        Assert.True(stop.activeSelf);
        Assert.Equal("Stop", stop.transform.GetChild(0).GetComponent<Text>().text);
        Juego.SinExcepciones();
    }

    // A damaged saved match is reported and a new match starts, which saves over it.
    [Fact]
    public void UnaPartidaGuardadaDaniadaSeAvisaYEmpiezaOtra()
    {
        Juego.Nuevo();
        Directory.CreateDirectory(Guardada);
        File.WriteAllText(Guardada + "/DadosDeLaPartidaGuardada.d", "{\"TurnoDelJugador\":1,\"Datos");
        Comenzar();
        Assert.True(Juego.Dijo("No puedo cargar '/Partida guardada/DadosDeLaPartidaGuardada.d'"));
        Assert.True(Juego.Dijo("[X]Partida guardada: Generando partida nueva"));
        Assert.True(Juego.S<QuienComienzaPrimero>().VentanaQuienComienzaPrimero.activeSelf);
        Assert.True(MJ.FichasJugadores[0].gameObject.activeSelf);
        Assert.Equal(2, MJ.Datos.DatosDeCadaJugador.Count);
        Assert.Equal(1, JsonUtility.FromJson<PartidaGuardada>(File.ReadAllText(Guardada + "/DadosDeLaPartidaGuardada.d")).MODODEGUARDADO);
        Arte.Botones["Quien0"]();
        Arte.Botones["Jugar0"]();
        Hasta(() => Juego.Dijo("turno del jugador numero 1"));
        Juego.SinExcepciones();
    }

    // Escape and M open and close the windows; the banner shows while paused.
    [Fact]
    public void EscapeYMAbrenYCierranLasVentanas()
    {
        Juego.Nuevo();
        Comenzar();
        Tecla(KeyCode.Escape);
        Assert.True(Pausa.VentanaPausa.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Juego.Dijo("[anuncio] banner banner"));
        Tecla(KeyCode.Escape);
        Assert.False(Pausa.VentanaPausa.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Juego.Dijo("[anuncio] banner oculto"));

        Tecla(KeyCode.M);
        Assert.True(Pausa.VentanaNuevaPartida.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Tecla(KeyCode.M);
        Assert.False(Pausa.VentanaNuevaPartida.activeSelf);
        Arte.Botones["NuevaPartida"]();
        Tecla(KeyCode.Escape);
        Assert.False(Pausa.VentanaNuevaPartida.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Arte.Botones["Pausa"]();
        Arte.Botones["GuardarPartida"]();
        Assert.True(Pausa.MiniVentanaGuardarPartida.activeSelf);
        Tecla(KeyCode.Escape);
        Assert.False(Pausa.MiniVentanaGuardarPartida.activeSelf);
        Assert.True(Pausa.VentanaPausa.activeSelf);
        Arte.Botones["Continuar"]();
        Assert.False(Pausa.VentanaPausa.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("2Nivel", Host.ActiveScene);
        Juego.SinExcepciones();
    }

    // "save?" yes keeps the saved match, no deletes it; new game yes restarts and deletes it.
    [Fact]
    public void GuardarSiNoYNuevaPartida()
    {
        Juego.Nuevo();
        Comenzar();
        GuardarYSalir();
        Assert.True(Directory.Exists(Guardada));
        Assert.True(Juego.Dijo("[anuncio] banner destruido"));

        Comenzar();
        Tecla(KeyCode.Escape);
        Arte.Botones["GuardarPartida"]();
        Arte.Botones["GuardarNo"]();
        Host.Run(1);
        Assert.Equal("1Menu principal", Host.ActiveScene);
        Assert.False(Directory.Exists(Guardada));

        Comenzar();
        Arte.Botones["Quien0"]();
        Arte.Botones["NuevaPartida"]();
        Arte.Botones["NuevaPartidaSi"]();
        Assert.False(Directory.Exists(Guardada));
        Juego.Salida.GetStringBuilder().Clear();
        Host.Run(1.5f);
        Assert.Equal("2Nivel", Host.ActiveScene);
        Assert.True(Juego.Dijo("[X]Partida guardada: Generando partida nueva"));
        Assert.True(Juego.S<QuienComienzaPrimero>().VentanaQuienComienzaPrimero.activeSelf);
        Juego.SinExcepciones();
    }

    // After the end: the board is saved once, Escape closes the save-board window, then
    // goes to the menu; the menu lists the board and loads it; the next one gets the next name.
    [Fact]
    public void TrasElFinalSeGuardaElTableroYSeVaAlMenu()
    {
        Juego.Nuevo();
        UnityEngine.Random.InitState(11);
        PartidaAleatoriaHastaElFinal();
        DatosDeCasilla[] jugado = Casillas(Juego.S<TableroActualizarTablero>().PrefabTablero);
        Assert.Equal("Guardar tablero (3x3)", Juego.S<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoBotonGuardarTablero.text);
        Arte.Botones["GuardarTablero"]();
        Assert.True(Juego.Dijo("[toast] ¡Se guardó el tablero! Nombre del tablero: Aleatorio 1 (3x3)"));
        Assert.Equal("Tablero guardado", Juego.S<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoBotonGuardarTablero.text);
        Arte.Botones["GuardarTablero"]();
        Assert.True(Juego.Dijo("[toast] Este tablero ya se guardó"));
        Assert.Single(Directory.GetFiles(Juego.Datos + "/Tableros/Creados/3x3"));

        Tecla(KeyCode.M);
        Assert.True(Pausa.MiniVentanaGuardarTableroAleatorio.activeSelf);
        Tecla(KeyCode.Escape);
        Assert.False(Pausa.MiniVentanaGuardarTableroAleatorio.activeSelf);
        Host.Run(1);
        Assert.Equal("2Nivel", Host.ActiveScene);
        Tecla(KeyCode.Escape);
        Host.Run(1);
        Assert.Equal("1Menu principal", Host.ActiveScene);
        Assert.False(Directory.Exists(Guardada));
        Assert.True(Juego.Dijo("[anuncio] banner destruido"));

        Juego.S<VentanaTablero>().BotonBoolAleatorio();
        Juego.S<VentanaTableroAleatorioFalsoSelecTablero>().AbrirVentanaSELECTABLERO();
        BotonCreado boton = Host.SceneObjects.Select(g => g.GetComponent<BotonCreado>())
            .Single(b => b != null && b.transform.GetChild(0).GetComponent<Text>().text == "Aleatorio 1");
        Assert.Equal(3, boton.IndiceTamanio);
        boton.BotonSeleccionar();
        Juego.S<VentanaTableroAleatorioFalsoSelecTablero>().CerrarVentanaSelecTablero();
        Host.Run(0.5f);
        GameObject cargado = Juego.S<TableroActualizarTablero>().PrefabTablero;
        Assert.Equal(3, cargado.GetComponent<TableroValoresPorDefecto>().RaizCuadrada);
        IgualesCasillas(jugado, Casillas(cargado));

        PartidaAleatoriaHastaElFinal();
        Arte.Botones["GuardarTablero"]();
        Assert.True(Juego.Dijo("Nombre del tablero: Aleatorio 2 (3x3)"));
        Assert.Equal(2, Directory.GetFiles(Juego.Datos + "/Tableros/Creados/3x3").Length);
        Juego.SinExcepciones();
    }

    // The end window's menu and restart leave the level and delete the saved match; with ads
    // removed no banner or video is shown.
    [Fact]
    public void VentanaFinalMenuYReiniciarSinAnuncios()
    {
        Juego.Nuevo();
        UnityEngine.Random.InitState(5);
        PlayerPrefs.SetInt("Dadojugadoranun", 2);
        PartidaAleatoriaHastaElFinal();
        Assert.True(Directory.Exists(Guardada));
        Arte.Botones["GanadorReiniciar"]();
        Host.Run(1);
        Assert.Equal("2Nivel", Host.ActiveScene);
        Assert.True(Juego.Dijo("[X]Partida guardada: Generando partida nueva"));
        Assert.True(Juego.S<QuienComienzaPrimero>().VentanaQuienComienzaPrimero.activeSelf);

        Tecla(KeyCode.Escape);
        Tecla(KeyCode.Escape);
        Arte.Botones["Quien0"]();
        Hasta(() => MJ.VentanaGanadorEmpate.activeSelf);
        Arte.Botones["GanadorMenu"]();
        Host.Run(1);
        Assert.Equal("1Menu principal", Host.ActiveScene);
        Assert.False(Directory.Exists(Guardada));
        Assert.DoesNotContain("[anuncio]", Juego.Salida.ToString());
        Assert.True(Juego.Dijo("[X] Azcios: no muestro el banner"));
        Juego.SinExcepciones();
    }

    static GameObject Pruebas() => Host.SceneObjects.Single(g => g.name == "Pruebas");

    // Key C prints the int and float remainders by 6.
    [Fact]
    public void TeclaCImprimeLosResiduos()
    {
        Juego.Nuevo();
        Juego.Escena("1Menu principal");
        Assert.False(Juego.Dijo("(Int)"));
        Tecla(KeyCode.C);
        Assert.True(Juego.Dijo("(Int)2"));
        Assert.True(Juego.Dijo("(Float)" + (20.5f % 6)));
    }

    // GetBetweenValue is the place of a value between min and max, clamped to 0..1.
    [Fact]
    public void GetBetweenValueQuedaEntre0Y1()
    {
        Juego.Nuevo();
        Juego.Escena("1Menu principal");
        Mathf0Y1Float m = Pruebas().GetComponent<Mathf0Y1Float>();
        Assert.Equal(0.5f, m.GetBetweenValue(m.Minimo, m.Maximo, m.Valor));
        Assert.Equal(0f, m.GetBetweenValue(60, 90, 10));
        Assert.Equal(1f, m.GetBetweenValue(60, 90, 120));
    }

    // DosMateriales turns its material red when it starts.
    [Fact]
    public void DosMaterialesSePoneRojo()
    {
        Juego.Nuevo();
        Juego.Escena("1Menu principal");
        Assert.Equal(Color.red, Pruebas().GetComponent<DosMateriales>().mat.color);
        Juego.SinExcepciones();
    }
}
