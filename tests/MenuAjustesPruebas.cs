// Menu settings: each job driven through the menu scene as its buttons do, then the rules these
// jobs rest on.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuAjustesPruebas
{
    /// <summary>
    /// Every menu test starts here: a fresh Juego for the given system language, then IAPManager's
    /// static store fields are cleared, then the menu scene is loaded. The store is cleared before
    /// the scene loads, so the scene's IAPManager finds both fields null. Spanish is the default,
    /// which is why the tests expect Spanish labels such as "Jugar" and "Tamaño aleatorio".
    /// </summary>
    static void Menu(SystemLanguage idioma = SystemLanguage.Spanish)
    {
        Juego.Nuevo(idioma);
        TiendaNueva();
        Juego.Escena("1Menu principal");
    }

    /// <summary>
    /// Forwards to Juego.S, so each call looks the component up again. That is why the tests call
    /// it anew after Juego.Reiniciar instead of keeping an earlier reference.
    /// </summary>
    static T S<T>() where T : Component => Juego.S<T>();

    /// <summary>
    /// Counts how often a literal text appears in Juego.Salida. Regex.Escape is needed because
    /// texts such as "[toast largo] ..." contain brackets that a regex would read as a character
    /// class. Tests take a count before an action and compare it with one taken after.
    /// </summary>
    static int Veces(string texto) => Regex.Matches(Juego.Salida.ToString(), Regex.Escape(texto)).Count;

    // IAPManager keeps its store in static fields across scenes and tests: a fresh store per test.
    static void TiendaNueva()
    {
        // Both fields are private statics, hence NonPublic | Static and the null target passed to
        // SetValue. If either field name is missing, GetField returns null and SetValue throws, so
        // every test that uses Menu fails during setup.
        foreach (string campo in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(IAPManager).GetField(campo, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>
    /// The board prefab held by the scene's TableroActualizarTablero. The helpers below read its
    /// square data, its light-blue borders object and the icon Image of square c (child c of the
    /// icon parent, so c is a square index).
    /// </summary>
    static GameObject Tablero => S<TableroActualizarTablero>().PrefabTablero;
    static DatosDeCasilla[] Casillas() => Tablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero;
    static GameObject Bordes => Tablero.GetComponent<TableroValoresPorDefecto>().BordesCelestes;
    static Image Icono(int c) => Tablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(c).GetComponent<Image>();
    /// <summary>
    /// The arrow-mode label is the third child (index 2) of the first option button.
    /// </summary>
    static string TextoFlechas(VentanaTableroAleatorioOpciones o) => o.Botones[0].transform.GetChild(2).GetComponent<Text>().text;
    /// <summary>
    /// The options file under Juego.Datos. Tests compare its bytes before and after a refused
    /// change, and one test overwrites it with an object of another type.
    /// </summary>
    static string Opciones => Path.Combine(Juego.Datos, "VentanaTableroAleatorioOpciones.d");

    // ---- Idioma ----

    [Fact]
    public void CambiarIdiomaReescribeTodasLasVentanasYSeGuarda()
    {
        Menu();
        Idioma idioma = S<Idioma>();
        // From the default size 8, a step of -6 reaches 2, which the menu shows as "Tamaño
        // aleatorio". It is set here so the label's translation can be checked after the language
        // switch.
        S<VentanaTablero>().CambiarTamanioDelTableroAleatorio(-6);
        Assert.Equal("Tamaño aleatorio", S<VentanaTablero>().TextoXxX.text);

        // Index 1 is English. Only CanvasTextos[0] changes at once; the two Spanish asserts that
        // follow prove the other texts wait for the delayed refresh.
        idioma.BotonCambiarIdioma(1);
        Assert.Equal("Language", idioma.CanvasTextos[0].text);
        // The rest comes from the delayed refresh (0.05 s and 0.1 s)
        Assert.Equal("Jugar", idioma.CanvasTextos[1].text);
        Assert.Equal("Humano", S<VentanaJugadores>().TextosHumanoIA[0].text);
        // 0.2 s covers both delays. After that every window is in English: canvas labels, the
        // remove-ads sprite, the random-size label, the obstacle count (6/6, because all six types
        // start on), the arrow label, speed, players and the stored name of the first board in
        // datos[8].
        Host.Run(0.2f);
        Assert.Equal("Play", idioma.CanvasTextos[1].text);
        Assert.Equal("Back", idioma.TextoAtras.text);
        Assert.Equal("SpritesQuitarAnuncios 1", idioma.ImagenQuitarAnuncios.sprite.name);
        Assert.Equal("Random size", S<VentanaTablero>().TextoXxX.text);
        Assert.Equal("Obstacles to generate (6/6)", S<VentanaTableroAleatorioOpciones>().TextoObjGeneraran.text);
        Assert.Equal("1 or 2 arrows", TextoFlechas(S<VentanaTableroAleatorioOpciones>()));
        Assert.Equal("Speed: Normal", S<EditarVelocidad>().TextoVelocidadxD.text);
        Assert.Equal("Human", S<VentanaJugadores>().TextosHumanoIA[0].text);
        Assert.Equal("Default", S<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[8].TablerosCreados[0].NombreDelTablero);

        // Next start: the system is still Spanish, the choice stays English
        Juego.Reiniciar();
        Assert.Equal(1, S<Idioma>().IndiceIdioma);
        Assert.Equal("Play", S<Idioma>().CanvasTextos[1].text);
        Assert.Equal("Random size", S<VentanaTablero>().TextoXxX.text);
        Juego.SinExcepciones();
    }

    [Fact]
    public void ElPrimerInicioSigueAlSistemaYLoGuarda()
    {
        // Each row is a first start, because Menu builds a new Juego per row and nothing is saved
        // yet. Spanish maps to index 0, English to 1, and another system language (French here)
        // also gets index 1 with English texts.
        foreach ((SystemLanguage sistema, int indice, string jugar, string humano, string ia) in new[] {
            (SystemLanguage.Spanish, 0, "Jugar", "Humano", "IA"), (SystemLanguage.English, 1, "Play", "Human", "AI"), (SystemLanguage.French, 1, "Play", "Human", "AI") })
        {
            Menu(sistema);
            Assert.Equal(indice, S<Idioma>().IndiceIdioma);
            Assert.Equal(jugar, S<Idioma>().CanvasTextos[1].text);
            Assert.Equal(humano, S<VentanaJugadores>().TextosHumanoIA[0].text);
            Assert.Equal(ia, S<VentanaJugadores>().TextosHumanoIA[1].text);
                // The chosen index is written to PlayerPrefs "Idioma" on the first start; on later
                // starts it overrides the system language, as the previous test shows.
                Assert.Equal(indice, PlayerPrefs.GetInt("Idioma"));
            Juego.SinExcepciones();
        }
        // The English fallback is logged as "Ingles por defecto"; this is checked once, after all
        // rows have run.
        Assert.True(Juego.Dijo("Ingles por defecto"));
    }

    // ---- Modo aleatorio ----

    [Fact]
    public void ModoAleatorioYTamanioSeAlternanYSeGuardan()
    {
        Menu();
        VentanaTablero v = S<VentanaTablero>();
        // One press turns random mode on. The check mark and the random window show, while the
        // fixed-board window, the board itself and the diamonds, light-blue borders and red arrow
        // buttons hide.
        v.BotonBoolAleatorio();
        Assert.True(v.ModoAleatorio && v.ObjCheckBoxMark.activeSelf && v.ObjVentanaAleatorioTrue.activeSelf);
        Assert.False(v.ObjVentanaAleatorioFalse.activeSelf || Tablero.activeSelf);
        Assert.False(v.ObjBotonDiamantes.activeSelf || v.ObjBotonBordesCelestes.activeSelf || v.ObjBotonFlechaRoja.activeSelf);

        // 8 -> 9 -> 10 -> 2 ("random size") -> 10 -> 2 -> 3 -> 2
        string[] vistos = new string[7];
        // Sizes cycle through 2..10, where 2 is the random size: +1 from 10 wraps to 2, and -1
        // from 2 wraps to 10. Trace from 8: 9, 10, 2, 10, 2, 3, 2.
        int[] pasos = { 1, 1, 1, -1, 1, 1, -1 };
        for (int i = 0; i < pasos.Length; i++)
        {
            v.CambiarTamanioDelTableroAleatorio(pasos[i]);
            vistos[i] = v.TextoXxX.text;
        }
        Assert.Equal(new[] { "9x9", "10x10", "Tamaño aleatorio", "10x10", "Tamaño aleatorio", "3x3", "Tamaño aleatorio" }, vistos);

        // Both the mode and the size 2 survive the restart, and the board stays hidden because
        // random mode is still on.
        Juego.Reiniciar();
        v = S<VentanaTablero>();
        Assert.True(v.ModoAleatorio && v.ObjVentanaAleatorioTrue.activeSelf);
        Assert.Equal(2, v.TamanioDelTableroAleatorio);
        Assert.Equal("Tamaño aleatorio", v.TextoXxX.text);
        Assert.False(Tablero.activeSelf);

        // Turning random mode off brings back the fixed-board window, the diamonds button and the
        // board.
        v.BotonBoolAleatorio();
        Assert.False(v.ModoAleatorio);
        Assert.True(v.ObjVentanaAleatorioFalse.activeSelf && v.ObjBotonDiamantes.activeSelf && Tablero.activeSelf);
        Juego.SinExcepciones();
    }

    // ---- Opciones del tablero aleatorio ----

    [Fact]
    public void LasOpcionesSeGuardanYSeVenAlSiguienteInicioYEnElNivel()
    {
        Menu();
        VentanaTableroAleatorioOpciones o = S<VentanaTableroAleatorioOpciones>();
        // One press each. Obstacle type 1 goes off (all six start on). Type 4's amount and the
        // total amount both move from "Normal" to "Muchos". The arrow mode moves to 1, shown as "1
        // flecha".
        o.BotonCambiarMostrar(1);
        o.BotonCambiarCantidad(4);
        o.CambiarLaCantidadTotalDeObstaculos();
        o.BotonFlechas();
        // Random mode is turned on so that the level started later builds a random board from
        // these options.
        S<VentanaTablero>().BotonBoolAleatorio();

        Juego.Reiniciar();
        o = S<VentanaTableroAleatorioOpciones>();
        // The "Cargue:" line shows the options were read from the file and not rebuilt from
        // defaults.
        Assert.True(Juego.Dijo("Cargue: VentanaTableroAleatorioOpciones"));
        Assert.False(o.Datos.MisDatos[1].Mostrar || o.BoolCheckMarks[1].activeSelf);
        // A type that is off also has its amount button (child 3) made non-interactable.
        Assert.False(o.Botones[1].transform.GetChild(3).GetComponent<Button>().interactable);
        Assert.Equal("Muchos", o.TextTextosCantidad[4].text);
        // 5/6 because one of the six types is off.
        Assert.Equal("Obstáculos que se generarán (5/6)", o.TextoObjGeneraran.text);
        Assert.Equal("Cantidad total: Muchos", o.TextCantidadTotal.text);
        Assert.Equal("1 flecha", TextoFlechas(o));
        Assert.True(o.ObjFlechas[1].activeSelf);

        // The level's generator reads the same file for a random board
        Juego.Reiniciar("2Nivel");
        DatosDelJuego g = S<TableroGeneradorAleatorio>().Datos;
        Assert.False(g.MisDatos[1].Mostrar);
        Assert.Equal(3, g.MisDatos[4].Cantidad);
        Assert.Equal(3, g.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero);
        Assert.Equal(1, g.ModoFlechas);
        Juego.SinExcepciones();
    }

    [Fact]
    public void ElUltimoObstaculoNoSeQuitaYLosCiclosVuelven()
    {
        Menu();
        VentanaTableroAleatorioOpciones o = S<VentanaTableroAleatorioOpciones>();
        // Turning types 0 to 4 off leaves type 5 as the only one on. The file bytes and the save
        // count are taken now, to prove that the next press changes neither.
        for (int i = 0; i < 5; i++) o.BotonCambiarMostrar(i);
        byte[] antes = File.ReadAllBytes(Opciones);
        int guardados = Veces("Guarde: VentanaTableroAleatorioOpciones");

        // Turning off the last type is refused with a toast. The type stays on, the count stays
        // 1/6, no save is logged and the file is unchanged byte for byte.
        o.BotonCambiarMostrar(5);
        Assert.True(Juego.Dijo("[toast] Tiene que haber como mínimo un obstáculo seleccionado"));
        Assert.True(o.Datos.MisDatos[5].Mostrar && o.BoolCheckMarks[5].activeSelf);
        Assert.Equal("Obstáculos que se generarán (1/6)", o.TextoObjGeneraran.text);
        Assert.Equal(guardados, Veces("Guarde: VentanaTableroAleatorioOpciones"));
        Assert.Equal(antes, File.ReadAllBytes(Opciones));
        // With another one on, 5 can go off
        o.BotonCambiarMostrar(0);
        o.BotonCambiarMostrar(5);
        Assert.False(o.Datos.MisDatos[5].Mostrar);
        Assert.Equal("Obstáculos que se generarán (1/6)", o.TextoObjGeneraran.text);

        // Amounts and total cycle 0-3, the arrow mode 1-3
        string[] cantidades = new string[4], totales = new string[4];
        int[] modos = new int[3];
        // Four presses bring an amount back to its start: from Normal to Muchos, Aleatorio, Pocos,
        // then Normal. The total cycles through the same labels; the "Cantidad total: " prefix is
        // stripped before comparing.
        for (int i = 0; i < 4; i++)
        {
            o.BotonCambiarCantidad(2);
            cantidades[i] = o.TextTextosCantidad[2].text;
            o.CambiarLaCantidadTotalDeObstaculos();
            totales[i] = o.TextCantidadTotal.text.Replace("Cantidad total: ", "");
        }
        // One press from the default gives mode 1, and the modes run 1 to 3, so three presses read
        // 1, 2, 3.
        for (int i = 0; i < 3; i++) { o.BotonFlechas(); modos[i] = o.Datos.ModoFlechas; }
        Assert.Equal(new[] { "Muchos", "Aleatorio", "Pocos", "Normal" }, cantidades);
        Assert.Equal(cantidades, totales);
        Assert.Equal(new[] { 1, 2, 3 }, modos);
        Juego.SinExcepciones();
    }

    [Fact]
    public void UnArchivoDeOpcionesConOtroTipoNoSeLee()
    {
        // Only Juego.Nuevo is called, without Menu, so nothing is loaded yet when the file is
        // written. The folder is created first because File.Create throws
        // DirectoryNotFoundException if it is missing. The file holds a DatosDeUnTablero, a
        // different serialized type, at the options path.
        Juego.Nuevo();
        Directory.CreateDirectory(Juego.Datos);
        using (FileStream f = File.Create(Opciones))
            new BinaryFormatter().Serialize(f, new DatosDeUnTablero { DatosTablero = new DatosDeCasilla[1] });
        Juego.Escena("1Menu principal");
        // Loading the wrong type is reported as a SerializationException in the output, and no
        // "Cargue:" line appears.
        Assert.True(Juego.Dijo("SerializationException"));
        Assert.False(Juego.Dijo("Cargue: VentanaTableroAleatorioOpciones"));
    }

    // ---- Diamantes y bordes celestes ----

    [Fact]
    public void DiamantesYBordesCambianElTableroYSeGuardan()
    {
        // Defaults: diamonds on, light-blue borders off and hidden, and square 6 showing the
        // diamond sprite.
        Menu();
        VentanaTableroBoolDiamantes d = S<VentanaTableroBoolDiamantes>();
        VentanaTableroBoolBordesCelestes b = S<VentanaTableroBoolBordesCelestes>();
        Assert.True(d.ObjCheckBoxMark.activeSelf);
        Assert.False(b.ObjCheckBoxMark.activeSelf || Bordes.activeSelf);
        Assert.Equal("SpriteDiamante", Icono(6).sprite.name);

        // The diamonds switch rewrites board squares, so a loading window stays up until it
        // finishes; 0.2 s is enough. Square 6 becomes 0 and loses its diamond sprite. The borders
        // switch applies at once, with no loading window.
        d.BotonBoolDiamantes();
        Assert.True(d.ObjVentanaCargando.activeSelf);
        Host.Run(0.2f);
        Assert.False(d.ObjVentanaCargando.activeSelf || d.ObjCheckBoxMark.activeSelf);
        Assert.Equal(0, Casillas()[6].Obstaculo);
        Assert.NotEqual("SpriteDiamante", Icono(6).sprite.name);
        b.BotonBoolBordesCelestes();
        Assert.True(b.ObjCheckBoxMark.activeSelf && Bordes.activeSelf);

        // Both choices survive the restart, including square 6 still without a diamond. One more
        // borders press hides the borders again.
        Juego.Reiniciar();
        Assert.False(S<VentanaTableroBoolDiamantes>().ObjCheckBoxMark.activeSelf);
        Assert.True(S<VentanaTableroBoolBordesCelestes>().ObjCheckBoxMark.activeSelf);
        Assert.NotEqual("SpriteDiamante", Icono(6).sprite.name);
        Assert.True(Bordes.activeSelf);
        S<VentanaTableroBoolBordesCelestes>().BotonBoolBordesCelestes();
        Assert.False(Bordes.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void SoloLasCasillasDeDiamanteLibresCambian()
    {
        Menu();
        // 12 is a diamond square taken by a Stop
        Casillas()[12].TableroOcupado = true;
        Casillas()[12].Obstaculo = 1;
        // Turning diamonds off clears only free diamond squares: 12 keeps its Stop sprite and
        // value 1, while 18 goes to 0. Turning them on again writes -1 to 18, gives it the diamond
        // sprite tinted with colour entry 9's selected colour, and stores 1 under "Mostrar
        // diamantes".
        VentanaTableroBoolDiamantes d = S<VentanaTableroBoolDiamantes>();
        d.BotonBoolDiamantes();
        Host.Run(0.2f);
        Assert.Equal("ImagenesDeLos5Obstaculos 1", Icono(12).sprite.name);
        Assert.Equal(0, Casillas()[18].Obstaculo);

        d.BotonBoolDiamantes();
        Host.Run(0.2f);
        Assert.Equal(1, Casillas()[12].Obstaculo);
        Assert.Equal(-1, Casillas()[18].Obstaculo);
        Assert.Equal("SpriteDiamante", Icono(18).sprite.name);
        Assert.Equal(S<VentanaTableroColoresDelTablero>().Acceder[9].ColorSeleccionado, Icono(18).color);
        Assert.Equal(1, PlayerPrefs.GetInt("Mostrar diamantes"));
        Juego.SinExcepciones();
    }

    // ---- Velocidad ----

    [Fact]
    public void LaVelocidadSeGuardaYElNivelReanudaAEsaVelocidad()
    {
        // The speed index starts at 3, shown as "Normal" with time scale 1. Two presses reach
        // index 5, whose value is 2, and both the index and the scale come back after the restart.
        Menu();
        Assert.Equal(1f, Time.timeScale);
        S<EditarVelocidad>().BotonVelocidad();
        S<EditarVelocidad>().BotonVelocidad();
        Assert.Equal(2f, Time.timeScale);

        Juego.Reiniciar();
        Assert.Equal(5, S<EditarVelocidad>().Indice);
        Assert.Equal(2f, Time.timeScale);
        // Concatenating the float 2f gives "2", so the expected label is "Velocidad: x2".
        Assert.Equal("Velocidad: x" + 2f, S<EditarVelocidad>().TextoVelocidadxD.text);

        Juego.Reiniciar("2Nivel");
        VentanasPausaYReiniciar p = S<VentanasPausaYReiniciar>();
        // In the level, pausing sets the time scale to 0, and resuming restores the saved 2, not
        // 1.
        p.PausarJuego();
        Assert.Equal(0f, Time.timeScale);
        p.ReanudarJuego();
        Assert.Equal(2f, Time.timeScale);
        Juego.SinExcepciones();
    }

    [Fact]
    public void NormalEnElIndice3RojoPasado6YVuelveAlPrincipio()
    {
        Menu();
        EditarVelocidad e = S<EditarVelocidad>();
        Assert.Equal("Velocidad: Normal", e.TextoVelocidadxD.text);
        float[] v = e.FloatTimeScale;
        // Starting from index 3, each press adds one, and k = i % 9 wraps index 8 back to 0 at i =
        // 9. Labels: index 3 reads "Normal", 7 and 8 are wrapped in red, and the rest read "x"
        // plus the value. Every press also stores the value in PlayerPrefs.
        for (int i = 4; i <= 12; i++)
        {
            e.BotonVelocidad();
            int k = i % 9;
            Assert.Equal(k, e.Indice);
            Assert.Equal(v[k], Time.timeScale);
            string esperado = k == 3 ? "Normal" : k > 6 ? "<Color=Red>x" + v[k] + "</Color>" : "x" + v[k];
            Assert.Equal("Velocidad: " + esperado, e.TextoVelocidadxD.text);
            Assert.Equal(v[k], PlayerPrefs.GetFloat("VelocidadGUARDADAAA"));
        }
        Juego.SinExcepciones();
    }

    // ---- Marcos rojos del tutorial ----

    [Fact]
    public void ElTutorialAvanzaYAlTerminarQuitaLosMarcos()
    {
        Menu();
        ManagerTutorialMarcosRojos t = S<ManagerTutorialMarcosRojos>();
        // Board steps 1 to 10, taken in order, move the frame to the RectTransform stored for step
        // 10.
        for (int i = 1; i <= 10; i++) t.AvanzarTutorialVentanaTABLERO(i);
        Assert.Equal(t.MarcoRojoVentanaTableroRectTransforms[10].position, t.MarcoRojoVentanaTablero.position);
        t.AvanzarTutorialVentanaTABLERO(11);
        // After board step 11, players steps 1 and 2 show the palette frame and hide the players
        // frame.
        t.AvanzarTutorialVentanaJugadores(1);
        t.AvanzarTutorialVentanaJugadores(2);
        Assert.True(t.UNOMarcoRojoPanelPaletaDeColoresAleatorio.gameObject.activeSelf);
        Assert.False(t.MarcoRojoVentanaJugadores.gameObject.activeSelf);
        // Once players step 8 is done, both frames are destroyed within 0.1 s; Unity's == reports
        // a destroyed object as null.
        for (int i = 3; i <= 8; i++) t.AvanzarTutorialVentanaJugadores(i);
        Host.Run(0.1f);
        Assert.True(t.MarcoRojoVentanaTablero == null && t.MarcoRojoVentanaJugadores == null);
        // The start button moves the board tutorial on to the random-board step
        Arte.Botones["Comenzar"]();
        // The start button saves step 12 under this key, and the next start reads it back.
        Assert.Equal(12, PlayerPrefs.GetInt("Tutorial ventana tabblerooo"));

        // On the next start the board frame returns at step 12's position, and steps 13 to 15
        // finish that tutorial.
        Juego.Reiniciar();
        t = S<ManagerTutorialMarcosRojos>();
        Assert.True(t.MarcoRojoVentanaTablero.gameObject.activeSelf);
        Assert.Equal(t.MarcoRojoVentanaTableroRectTransforms[12].position, t.MarcoRojoVentanaTablero.position);
        for (int i = 13; i <= 15; i++) t.AvanzarTutorialVentanaTABLERO(i);
        Host.Run(0.1f);
        Assert.True(t.MarcoRojoVentanaTablero == null);

        // With both tutorials done, the third start creates no ManagerTutorialMarcosRojos at all,
        // and Comenzar still loads "2Nivel" after 1 s.
        Juego.Reiniciar();
        Assert.True(S<ManagerTutorialMarcosRojos>() == null);
        Arte.Botones["Comenzar"]();
        Host.Run(1);
        Assert.Equal("2Nivel", Host.ActiveScene);
        Juego.SinExcepciones();
    }

    [Fact]
    public void LosPasosFueraDeOrdenSeIgnoran()
    {
        Menu();
        ManagerTutorialMarcosRojos t = S<ManagerTutorialMarcosRojos>();
        // Each of these calls skips a step: board 2 before 1, players 3 before 1, and board 0.
        // None changes the indices or writes a key, and each logs "Otro", hence the count of 3.
        t.AvanzarTutorialVentanaTABLERO(2);
        t.AvanzarTutorialVentanaJugadores(3);
        t.AvanzarTutorialVentanaTABLERO(0);
        Assert.Equal(0, t.TutorialVentanaTableroIndice + t.TutorialVentanaJugadoresIndice);
        Assert.False(PlayerPrefs.HasKey("Tutorial ventana tabblerooo") || PlayerPrefs.HasKey("Tutorial ventana jugadores"));
        Assert.Equal(3, Veces("Otro"));

        t.AvanzarTutorialVentanaTABLERO(1);
        // Repeating step 1 is ignored as well.
        t.AvanzarTutorialVentanaTABLERO(1);
        Assert.Equal(1, t.TutorialVentanaTableroIndice);
        // Before the start button, step 12 can't follow 11
        for (int i = 2; i <= 12; i++) t.AvanzarTutorialVentanaTABLERO(i);
        // Step 12 is refused, so the index stops at 11 and the board window is logged as complete.
        Assert.Equal(11, t.TutorialVentanaTableroIndice);
        Assert.True(Juego.Dijo("Ya complete el tutorial de la ventana TABLERO"));
        Juego.SinExcepciones();
    }

    // ---- Toast del color aleatorio ----

    [Fact]
    public void ElToastDelColorAleatorioSaleCincoVecesComoMucho()
    {
        // The opening part of the long toast text, enough to count its showings.
        const string toast = "[toast largo] Cuando selecciones [V]Aleatorio";
        Menu();
        // Unchecked: no toast and no showing used up
        S<ExtrillasToastAleatorioYDialogBoxDonar>().Limite2MensajesboolAleatorioTrue();
        Assert.Equal(0, Veces(toast));
        for (int i = 0; i < 6; i++) Arte.Botones["ColorAleatorio"]();  // on, off, on, off, on, off
        // Each "on" press shows the toast, so three of the five allowed showings are used up here.
        Assert.Equal(3, Veces(toast));
        Assert.Equal(4, Veces("Retornar"));

        Juego.Reiniciar();
        // Eight presses after the restart include 4 "on" presses. The expected total of 5 includes
        // the 3 from before, so only 2 more showings happen and the other 2 log the refusal; the
        // used showings survive the restart.
        for (int i = 0; i < 8; i++) Arte.Botones["ColorAleatorio"]();
        Assert.Equal(5, Veces(toast));
        Assert.Equal(2, Veces("No puedo enviar mas el mensaje xd"));
        Juego.SinExcepciones();
    }

    // ---- Quitar anuncios / donar ----

    [Fact]
    public void LaTiendaSinPagarCancelaYLosAnunciosSiguen()
    {
        Menu();
        Assert.Equal("Donar (Eliminar anuncios)", S<IAPkomhprar>().TextoBotonDonarDelMenu.text);
        // Without approval, BuyNoAds ends in the "Cancelado" dialog. No "Dadojugadoranun" key is
        // written and the remove-ads button is kept.
        S<IAPManager>().BuyNoAds();
        Host.Run(0.1f);
        Assert.True(Juego.Dijo("[dialogo] Cancelado | Se canceló la compra | Aceptar"));
        Assert.False(PlayerPrefs.HasKey("Dadojugadoranun"));
        Assert.True(S<Iappai>().ObjBotonEliminarAnuncios != null);

        // In the level, ads still initialize and MostrarAnuncio shows a banner.
        Juego.Reiniciar("2Nivel");
        Assert.True(Advertisement.isInitialized);
        S<Azcios>().MostrarAnuncio();
        Assert.True(Juego.Dijo("[anuncio] banner banner"));
        Juego.SinExcepciones();
    }

    [Fact]
    public void ConLaTiendaAprobadaSeQuitanLosAnunciosParaSiempre()
    {
        Menu();
        Iappai iappai = S<Iappai>();
        // With purchases approved through StandInStore.ApprovePurchases, BuyNoAds writes the key,
        // destroys the remove-ads button and sets the title's font size to 45.
        StandInStore.ApprovePurchases(true);
        S<IAPManager>().BuyNoAds();
        Host.Run(0.1f);
        Assert.True(Juego.Dijo("[dialogo] ¡Compra Exitosa! | Se eliminaron todos los anuncios :) | Aceptar"));
        Assert.True(PlayerPrefs.HasKey("Dadojugadoranun"));
        Assert.True(iappai.ObjBotonEliminarAnuncios == null);
        Assert.Equal(45, iappai.TextoTituloDelJuego.fontSize);

        // After a restart the flag is read back, and both donate labels switch to their
        // ads-removed texts.
        Juego.Reiniciar();
        IAPkomhprar k = S<IAPkomhprar>();
        Assert.True(S<Iappai>().ObjBotonEliminarAnuncios == null);
        Assert.True(k.Dadojugadoranun);
        Assert.Equal("¡Anuncios eliminados!", k.TextoBotonDonarDelMenu.text);
        Assert.Equal("Donar (Opcional)", k.TextoMiniVentanaDonarEliminarAnunciosYDonarOpcional.text);

        // The level neither initializes ads nor adds a new "[anuncio]" line for MostrarAnuncio or
        // FinalizoElJuego, as the count taken beforehand shows.
        int anuncios = Veces("[anuncio]");
        Juego.Reiniciar("2Nivel");
        Assert.False(Advertisement.isInitialized);
        S<Azcios>().MostrarAnuncio();
        S<Azcios>().FinalizoElJuego();
        Assert.Equal(anuncios, Veces("[anuncio]"));
        Juego.SinExcepciones();
    }

    [Fact]
    public void DonacionHechaLaPrimeraYLaSegundaVez()
    {
        Menu();
        IAPkomhprar d = S<IAPkomhprar>();
        d.ObjVentanaDonar.SetActive(true);
        // DonacionHecha closes the donate window, writes the same key as the purchase, updates the
        // same labels and destroys the question mark within 0.1 s.
        d.DonacionHecha();
        Assert.True(Juego.Dijo("[dialogo] ¡Donación exitosa! | Se eliminaron todos los anuncios\nGracias :o :D | Aceptar"));
        Assert.False(d.ObjVentanaDonar.activeSelf);
        Assert.True(PlayerPrefs.HasKey("Dadojugadoranun"));
        Assert.Equal("¡Anuncios eliminados!", d.TextoBotonDonarDelMenu.text);
        Assert.Equal("Donar (Opcional)", d.TextoMiniVentanaDonarEliminarAnunciosYDonarOpcional.text);
        Host.Run(0.1f);
        Assert.True(d.ObjSignoDeInterrogacionEnLaVentanaDonar == null);

        // A second call, made with the key already present, shows the "donar de nuevo" dialog
        // instead.
        d.DonacionHecha();
        Assert.True(Juego.Dijo("[dialogo] ¡Donación exitosa! | Gracias por donar de nuevo :o :D | Aceptar"));
        Juego.SinExcepciones();
    }

    [Fact]
    public void ElTipSaleEnElIdiomaActual()
    {
        Menu();
        // The expected body is read from the files in Idiomas next to the test binaries. The
        // dialog reads title | body | button, and the button is "Aceptar" in Spanish and "OK" in
        // English.
        string Tip(string archivo) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Idiomas", archivo));
        Assert.Equal("Tip", S<Idioma>().TextoTip.text);
        S<Iappai>().BotonTip();
        Assert.True(Juego.Dijo("[dialogo] Tip: Tableros únicos | " + Tip("tip_es.txt") + " | Aceptar"));
        S<Idioma>().BotonCambiarIdioma(1);
        Host.Run(0.2f);
        S<Iappai>().BotonTip();
        Assert.True(Juego.Dijo("[dialogo] Tip: Unique boards | " + Tip("tip_en.txt") + " | OK"));
        Juego.SinExcepciones();
    }
}
