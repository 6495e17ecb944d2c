// The match (level scene "2Nivel"), started from the menu as a user does: new game on the chosen
// or a random board, who starts, turns, obstacles, win and draw.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartidaPruebas
{
    /// <summary>
    /// Fresh game, menu scene, then Comenzar; used by the tests that play on the default board.
    /// </summary>
    static ManagerJuego Partida(int jugadores, int dados, params bool[] humanos)
    {
        Juego.Nuevo();
        Juego.Escena("1Menu principal");
        return Comenzar(jugadores, dados, humanos);
    }

    // "Comenzar" in the menu; players, dice and which ones are human are the level scene's values.
    static ManagerJuego Comenzar(int jugadores, int dados, params bool[] humanos)
    {
        EscenaNivel.Jugadores = jugadores;
        EscenaNivel.Dados = dados;
        EscenaNivel.Humanos = humanos;
        Arte.Botones["Comenzar"]();
        Host.Run(1);
        Assert.Equal("2Nivel", Host.ActiveScene);
        return Juego.S<ManagerJuego>();
    }

    /// <summary>
    /// Looked up each time, so after a new Partida it already refers to the new scene's manager.
    /// </summary>
    static ManagerJuego M => Juego.S<ManagerJuego>();
    /// <summary>
    /// The live square data of the level's board, so changes made through Poner apply to the
    /// current match. Casilla is a player's square index, and Centro is the world position of
    /// square child c.
    /// </summary>
    static DatosDeCasilla[] Casillas => M.ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero;
    static int Casilla(int jugador) => M.Datos.DatosDeCadaJugador[jugador].PosicionDelJugador;
    static Vector3 Centro(int casilla) => M.ObjPapaCuadrados.transform.GetChild(casilla).position;
    /// <summary>
    /// Reads the Text on a button's or label's first child, such as "Yo", "IA" or "Número: 4".
    /// </summary>
    static string Texto(GameObject go) => go.transform.GetChild(0).GetComponent<Text>().text;

    /// <summary>
    /// Marks a square as occupied by an obstacle type. flecha is an index into M.Posiciones that
    /// gives the arrow's direction, and it only matters for arrows (type 0).
    /// </summary>
    static void Poner(int casilla, int obstaculo, int flecha = 0)
    {
        Casillas[casilla].TableroOcupado = true;
        Casillas[casilla].Obstaculo = obstaculo;
        Casillas[casilla].FlechaAnaranjadaRotacion = flecha;
    }

    // A human presses its play button, an AI throws by itself; the faces are set before the
    // fallback ends the roll. Then the turn plays out.
    static void Tirar(int jugador, params int[] caras)
    {
        // Waits up to 400 frames for the dice object cmamut to show. The turn is asserted before
        // the faces are written, so a throw by the wrong player fails here. Only as many faces as
        // are passed get overwritten.
        if (Juego.S<CargarJugadores>().Jugadores[jugador].Humano) Arte.Botones["Jugar" + jugador]();
        for (int i = 0; i < 400 && !M.cmamut.gameObject.activeSelf; i++) Host.Step();
        Assert.Equal(jugador, M.Datos.TurnoDelJugador);
        for (int i = 0; i < caras.Length; i++) M.cmamut.ResultadoDeCadaDado[i] = caras[i];
        // Until the next turn starts (a play button shows), a window opens or a minute passes.
        for (int i = 0; i < 1800 && !M.VentanaGanadorEmpate.activeSelf && !M.ObjVentanaObstaculoCambiarDePosicion.activeSelf
            && !Juego.S<CargarJugadores>().Jugadores.Exists(j => j.BotonJugarIA.gameObject.activeSelf); i++) Host.Step();
    }

    static void Cerca(Vector3 esperado, Vector3 real, float margen = 0.01f)
    {
        // Passes when the two points are within the margin in world units (0.01 by default); the
        // failure message shows both points.
        Assert.True(Vector3.Distance(esperado, real) <= margen, "esperaba " + esperado + ", está en " + real);
    }

    [Fact]
    public void PartidaNuevaEnElTableroElegidoConLosJugadoresYDadosDeLaEscena()
    {
        // Juego.Nuevo comes first so that the board file written below already exists when the
        // menu loads.
        Juego.Nuevo();
        // The menu's chosen board (8x8 "Predeterminado") with a Stop on square 4 in its file.
        DatosDeUnTablero archivo = new DatosDeUnTablero { DatosTablero = new DatosDeCasilla[64] };
        // 64 squares make the 8x8 board. All are default except square 4, which is occupied by
        // obstacle 1, a Stop.
        for (int i = 0; i < 64; i++) archivo.DatosTablero[i] = new DatosDeCasilla();
        archivo.DatosTablero[4] = new DatosDeCasilla { TableroOcupado = true, Obstaculo = 1 };
        Directory.CreateDirectory(Juego.Datos + "/Tableros/Creados/8x8");
        using (FileStream f = File.Create(Juego.Datos + "/Tableros/Creados/8x8/Predeterminado.d"))
        {
            new BinaryFormatter().Serialize(f, archivo);
        }
        Juego.Escena("1Menu principal");

        // Three players and two dice; players 0 and 2 are human, player 1 is the AI.
        ManagerJuego m = Comenzar(3, 2, true, false, true);

        // The level used the 8x8 file: square 4 keeps its Stop, and the camera takes the entry for
        // side 8 from the table for 3 or 4 players.
        Assert.Equal(8, m.ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada);
        Assert.True(Casillas[4].TableroOcupado);
        Assert.Equal(1, Casillas[4].Obstaculo);
        ManagerDelTablero tablero = Juego.S<ManagerDelTablero>();
        Cerca(tablero.PosicionCamara3o4Jugadores[8], m.Camara.position);
        Assert.Equal(3, m.CantidadDeJugadores);
        Assert.Equal(2, m.Dados.Count);

        // Who starts: one button per player in its colour, "Yo" for humans and "IA" for the AI.
        QuienComienzaPrimero quien = Juego.S<QuienComienzaPrimero>();
        Assert.True(quien.VentanaQuienComienzaPrimero.activeSelf);
        // Only three buttons exist, so slot 3 is null; player 1's button is blue, and the AI's own
        // play button is labelled "IA".
        Assert.Equal(new[] { "Yo", "IA", "Yo" }, new[] { Texto(quien.Botonones[0]), Texto(quien.Botonones[1]), Texto(quien.Botonones[2]) });
        Assert.Equal(Color.blue, quien.Botonones[1].GetComponent<Image>().color);
        Assert.True(quien.Botonones[3] == null);
        Assert.Equal("IA", Texto(Juego.S<CargarJugadores>().Jugadores[1].BotonJugarIA.gameObject));

        // Pieces on their start slots around square 0, in their colours; the first autosave.
        for (int i = 0; i < 3; i++)
        {
            // Each piece sits on its own start slot, within 0.45 of square 0's centre; the fourth
            // piece stays hidden, and player 2's material is green.
            Assert.True(m.FichasJugadores[i].gameObject.activeSelf);
            Cerca(m.HijoCadaPosicion[i].position, m.FichasJugadores[i].position);
            Assert.True(Vector3.Distance(Centro(0), m.FichasJugadores[i].position) < 0.45f);
        }
        Assert.False(m.FichasJugadores[3].gameObject.activeSelf);
        Assert.Equal(Color.green, m.FichasJugadores[2].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha[0].GetComponent<Renderer>().material.color);
        // Starting the match logs autosave mode 1 and writes the saved match's dice file.
        Assert.True(Juego.Dijo("ModoDeGuardado: 1"));
        Assert.True(File.Exists(Juego.Datos + "/Partida guardada/DadosDeLaPartidaGuardada.d"));
        Juego.SinExcepciones();
    }

    [Fact]
    public void PartidaNuevaEnUnTableroAleatorioConLasOpcionesDelMenu()
    {
        Juego.Nuevo();
        Juego.Escena("1Menu principal");
        // Random mode on, and size 8 - 1 = 7, which gives a 7x7 board of 49 squares.
        Juego.S<VentanaTablero>().BotonBoolAleatorio();
        Juego.S<VentanaTablero>().CambiarTamanioDelTableroAleatorio(-1);
        // Only "Stop" stays on.
        foreach (int i in new[] { 0, 2, 3, 4, 5 }) Juego.S<VentanaTableroAleatorioOpciones>().BotonCambiarMostrar(i);

        // Two human players and one die, so the camera uses the 2-player table at index 7.
        ManagerJuego m = Comenzar(2, 1, true, true);

        TableroValoresPorDefecto v = m.ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>();
        Assert.Equal(7, v.RaizCuadrada);
        Cerca(Juego.S<ManagerDelTablero>().PosicionCamara2Jugadores[7], m.Camara.position);
        int stops = 0;
        // Every occupied square must hold a Stop and satisfy 1 < i < 48 and i % 6 != 0, so squares
        // 0, 1, 6, 12 and 48 never get one. At least one Stop must be placed.
        for (int i = 0; i < 49; i++)
        {
            if (!Casillas[i].TableroOcupado) continue;
            Assert.Equal(1, Casillas[i].Obstaculo);
            Assert.True(i > 1 && i < 48 && i % 6 != 0, "obstáculo en la casilla " + i);
            stops++;
        }
        Assert.True(stops > 0);
        // The board is kept for resuming.
        TableroDatosQueSeGuardaran guardado = Object.Instantiate(Juego.S<TableroActualizarTablero>().PrefabTableros[7]).GetComponent<TableroDatosQueSeGuardaran>();
        guardado.Cargar(Juego.Datos + "/Partida guardada/TableroGeneradoAleatoriamente.d");
        for (int i = 0; i < 49; i++) Assert.Equal(Casillas[i].TableroOcupado, guardado.Datos.DatosTablero[i].TableroOcupado);
        Assert.True(Juego.S<QuienComienzaPrimero>().VentanaQuienComienzaPrimero.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void TableroAleatorioDeTamanioAleatorioConFlechasQueApuntanASuDestino()
    {
        // Each seed is a full run from menu to level. Random.InitState is called right before
        // Comenzar, so each seed repeats its random size and layout.
        foreach (int semilla in new[] { 1, 2, 3, 4, 14 })
        {
            Juego.Nuevo();
            Juego.Escena("1Menu principal");
            // Stepping up from 8 gives 9, 10, then 2 (the random size); the loop checks the value
            // saved in PlayerPrefs.
            Juego.S<VentanaTablero>().BotonBoolAleatorio();
            while (PlayerPrefs.GetInt("TamanioDelTableroAleatorioasd123") != 2) Juego.S<VentanaTablero>().CambiarTamanioDelTableroAleatorio(1);
            // Only arrows, as many as possible.
            foreach (int i in new[] { 1, 2, 3, 4, 5 }) Juego.S<VentanaTableroAleatorioOpciones>().BotonCambiarMostrar(i);
            // One total press gives "Muchos", as in the menu tests.
            Juego.S<VentanaTableroAleatorioOpciones>().CambiarLaCantidadTotalDeObstaculos();
            Random.InitState(semilla);

            Comenzar(2, 1, true, true);

            // A random size yields a side between 3 and 10.
            int n = M.ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada;
            Assert.InRange(n, 3, 10);
            int flechas = 0;
            for (int i = 0; i < n * n; i++)
            {
                if (!Casillas[i].TableroOcupado) continue;
                // Only type 0 (arrows) is on, so every occupied square is an arrow.
                Assert.Equal(0, Casillas[i].Obstaculo);
                flechas++;
                // The arrow's target is the next square in its direction: another arrow pointing
                // back, or a free square marked as an arrow's end.
                Vector3 destino = Centro(i) + new Vector3(M.Posiciones[Casillas[i].FlechaAnaranjadaRotacion].x, 0, M.Posiciones[Casillas[i].FlechaAnaranjadaRotacion].z);
                // d is the square whose centre lies within 0.1 of the target, which is the step
                // M.Posiciones[r] without its y. The target must exist and must not be the
                // neighbour i - 1 or i + 1.
                int d = -1;
                for (int k = 0; k < n * n; k++) if (Vector3.Distance(Centro(k), destino) < 0.1f) d = k;
                Assert.True(d >= 0 && d != i - 1 && d != i + 1, "flecha " + i + " sin destino");
                // Never onto the first or the last square.
                Assert.True(d != 0 && d != n * n - 1, "flecha " + i + " a la casilla " + d);
                DatosDeCasilla c = Casillas[d];
                // Rotations run 0..7, so (r + 4) % 8 is the opposite direction: an arrow with 6
                // must be answered by 2, since 10 % 8 = 2. A free target must hold -1.
                Assert.True(c.TableroOcupado ? c.FlechaAnaranjadaRotacion == (Casillas[i].FlechaAnaranjadaRotacion + 4) % 8 : c.Obstaculo == -1, "destino " + d + " de la flecha " + i);
            }
            Assert.True(flechas > 0);
            Juego.SinExcepciones();
        }
    }

    [Fact]
    public void QuienComienza_LaIAElegidaJuegaSolaYElAleatorioEligeAUnJugador()
    {
        // Player 0 is human, player 1 is the AI.
        ManagerJuego m = Partida(2, 1, true, false);
        QuienComienzaPrimero quien = Juego.S<QuienComienzaPrimero>();
        CargarJugadores jugadores = Juego.S<CargarJugadores>();

        // Quien1 picks index 1, and the toast counts from 1, so it reads "Jugador 2".
        Arte.Botones["Quien1"]();
        Assert.False(quien.VentanaQuienComienzaPrimero.activeSelf);
        Assert.True(Juego.Dijo("[toast] Comienza: Jugador 2"));
        Assert.True(jugadores.Jugadores[1].BotonJugarIA.gameObject.activeSelf);
        // Its piece blinks until it throws.
        Host.Run(0.3f);
        Assert.NotEqual(Color.blue, m.FichasJugadores[1].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha[0].GetComponent<Renderer>().material.color);
        // Within 25 s the AI throws by itself (the log names it by index 1), moves off square 0,
        // goes back to blue, and hands the turn to player 0.
        Host.Run(25);
        Assert.True(Juego.Dijo("El jugador 1 presiono el boton de Jugar"));
        Assert.True(Casilla(1) > 0);
        Assert.Equal(Color.blue, m.FichasJugadores[1].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha[0].GetComponent<Renderer>().material.color);
        Assert.Equal(0, m.Datos.TurnoDelJugador);
        Assert.True(jugadores.Jugadores[0].BotonJugarIA.gameObject.activeSelf);

        // Four humans with a random start: only the chosen player's play button shows.
        m = Partida(4, 1, true, true, true, true);
        jugadores = Juego.S<CargarJugadores>();
        Arte.Botones["QuienAleatorio"]();
        int turno = m.Datos.TurnoDelJugador;
        Assert.True(Juego.Dijo("[toast] Comienza: Jugador " + (turno + 1)));
        for (int i = 0; i < 4; i++) Assert.Equal(i == turno, jugadores.Jugadores[i].BotonJugarIA.gameObject.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void UnTurno_TiraMarcaMueveYEchaAlInicioAlQueEstabaAhi()
    {
        ManagerJuego m = Partida(2, 1, true, true);
        Arte.Botones["Quien0"]();
        // The throw is done by hand to check the timings, with the face set to 4 right after the
        // press. At 6.5 s the label reads "Número: 4", and 1.4 s later squares 1 to 4 share the
        // CaminoMarcado material instance. After the move the piece is on square 4, the path is
        // back to CaminoNormal, the turn is player 1's and autosave mode 3 is logged.
        Arte.Botones["Jugar0"]();
        m.cmamut.ResultadoDeCadaDado[0] = 4;
        Host.Run(6.5f);
        GameObject numero = Juego.S<CargarJugadores>().Jugadores[0].ObjNumeroStop;
        Assert.True(numero.activeSelf);
        Assert.Equal("Número: 4", Texto(numero));
        Host.Run(1.4f);
        for (int i = 1; i <= 4; i++) Assert.Same(m.CaminoMarcado, m.ObjPapaCuadrados.transform.GetChild(i).GetComponent<Renderer>().sharedMaterial);
        Host.Run(20);
        Assert.Equal(4, Casilla(0));
        Cerca(Centro(4), m.FichasJugadores[0].position);
        Assert.Same(m.CaminoNormal, m.ObjPapaCuadrados.transform.GetChild(2).GetComponent<Renderer>().sharedMaterial);
        Assert.Equal(1, m.Datos.TurnoDelJugador);
        Assert.True(Juego.Dijo("ModoDeGuardado: 3"));

        // Player 2 lands on the same square: player 1 goes back to its start slot.
        Tirar(1, 4);
        // Landing on an occupied square sends the piece already there back to square 0 and its
        // start slot.
        Assert.Equal(4, Casilla(1));
        Assert.Equal(0, Casilla(0));
        Cerca(Centro(4), m.FichasJugadores[1].position);
        Cerca(m.HijoCadaPosicion[0].position, m.FichasJugadores[0].position);
        Assert.Equal(0, m.Datos.TurnoDelJugador);
        Juego.SinExcepciones();
    }

    [Fact]
    public void FlechaAnaranjadaSeSigueUnaSolaVez()
    {
        ManagerJuego m = Partida(2, 1, true, true);
        // 3 points up to 12, and 12 points back down to 3.
        Poner(3, 0, 0);
        Poner(12, 0, 4);
        // A throw of 3 lands on the arrow at 3, which moves the piece to 12. The arrow at 12,
        // pointing back, is ignored as logged, so the piece stays on 12 and the turn passes.
        Arte.Botones["Quien0"]();
        Tirar(0, 3);
        Assert.Equal(12, Casilla(0));
        Cerca(Centro(12), m.FichasJugadores[0].position);
        Assert.True(Juego.Dijo("Ignorar el obstaculo: FLECHA ANARANJADA"));
        Assert.Equal(1, m.Datos.TurnoDelJugador);
        Juego.SinExcepciones();
    }

    [Fact]
    public void StopSeMuestraYElSiguienteTurnoSeSalta()
    {
        ManagerJuego m = Partida(3, 1, true, true, true);
        GameObject stop = Juego.S<CargarJugadores>().Jugadores[0].ObjNumeroStop;
        // Three players, with a Stop at square 2 that player 0 reaches with a throw of 2.
        Poner(2, 1);
        Arte.Botones["Quien0"]();
        Tirar(0, 2);
        Assert.True(stop.activeSelf);
        Assert.Equal("Stop", Texto(stop));
        Assert.True(m.Datos.DatosDeCadaJugador[0].CastigoStop);
        // Players 1 and 2 throw. Tirar for player 2 waits until a play button shows, and by then
        // player 0's turn has already been skipped.
        Tirar(1, 1);
        Tirar(2, 5);
        // Player 1's turn is skipped: the Stop goes and player 2 plays.
        Assert.Equal(1, m.Datos.TurnoDelJugador);
        Assert.False(stop.activeSelf);
        Assert.False(m.Datos.DatosDeCadaJugador[0].CastigoStop);
        Assert.False(Juego.S<CargarJugadores>().Jugadores[0].BotonJugarIA.gameObject.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void TodosConStopEsEmpate()
    {
        ManagerJuego m = Partida(2, 1, true, true);
        // Stops at 3 and 5 catch both players one after the other. With everyone stopped the match
        // ends in a draw: winner text hidden, draw text shown, and the pause window marked as
        // ended.
        Poner(3, 1);
        Poner(5, 1);
        Arte.Botones["Quien0"]();
        Tirar(0, 3);
        Tirar(1, 5);
        Assert.True(m.VentanaGanadorEmpate.activeSelf);
        Assert.False(m.Panel.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(m.Panel.transform.GetChild(2).gameObject.activeSelf);
        Assert.True(Juego.Dijo("EMPATE"));
        Assert.True(Juego.S<VentanasPausaYReiniciar>().TerminoElJuegoOEmpate);
        Juego.SinExcepciones();
    }

    [Fact]
    public void CambiarDePosicion_DosJugadoresVentanaDelHumanoLaIAYAleatorio()
    {
        // Two players: swapped at once, no window.
        ManagerJuego m = Partida(2, 1, true, true);
        // Obstacle 2 at square 5. Player 1 goes to 2, then player 0 lands on 5; with only one
        // other player the two swap at once, leaving 0 on 2 and 1 on 5.
        Poner(5, 2);
        Arte.Botones["Quien1"]();
        Tirar(1, 2);
        Tirar(0, 5);
        Assert.False(m.ObjVentanaObstaculoCambiarDePosicion.activeSelf);
        Assert.Equal(new[] { 2, 5 }, new[] { Casilla(0), Casilla(1) });
        Cerca(Centro(5), m.FichasJugadores[1].position);
        Cerca(Centro(2), m.FichasJugadores[0].position);

        // Three players, human mover: the window shows the other two players' buttons.
        m = Partida(3, 1, true, true, true);
        // Player 1 goes to 3, player 2 to 2, and player 0 lands on the swap square 6. The window
        // shows buttons 1 and 2 only, with BotonFalsoYo at button 0's place. Cambiar2 swaps with
        // player 2, giving 2, 3, 6, and the turn goes to player 1.
        Poner(6, 2);
        Arte.Botones["Quien1"]();
        Tirar(1, 3);
        Tirar(2, 2);
        Tirar(0, 6);
        Assert.True(m.ObjVentanaObstaculoCambiarDePosicion.activeSelf);
        Assert.Equal(new[] { false, true, true, false }, System.Array.ConvertAll(m.BotonesCambiar, b => b.activeSelf));
        Cerca(m.BotonesCambiar[0].transform.position, m.BotonFalsoYo.transform.position);
        Arte.Botones["Cambiar2"]();
        Host.Run(5);
        Assert.False(m.ObjVentanaObstaculoCambiarDePosicion.activeSelf);
        Assert.Equal(new[] { 2, 3, 6 }, new[] { Casilla(0), Casilla(1), Casilla(2) });
        Assert.Equal(1, m.Datos.TurnoDelJugador);

        // Four players, the AI mover swaps with the leader.
        m = Partida(4, 1, true, true, true, false);
        // Player 3 is the AI. After 0 on 3, 1 on 5 and 2 on 2, player 3 lands on 6 and swaps with
        // the player furthest ahead, player 1 on 5, giving 3, 6, 2, 5.
        Poner(6, 2);
        Arte.Botones["Quien0"]();
        Tirar(0, 3);
        Tirar(1, 5);
        Tirar(2, 2);
        Tirar(3, 6);
        Assert.Equal(new[] { 3, 6, 2, 5 }, new[] { Casilla(0), Casilla(1), Casilla(2), Casilla(3) });

        // Random choice from the window.
        m = Partida(3, 1, true, true, true);
        Poner(6, 2);
        Arte.Botones["Quien1"]();
        Tirar(1, 3);
        Tirar(2, 2);
        Tirar(0, 6);
        // CambiarAleatorio picks one of the two others, so player 0 ends on 2 or 3 and whoever was
        // picked gets 6.
        Arte.Botones["CambiarAleatorio"]();
        Host.Run(5);
        Assert.Contains(Casilla(0), new[] { 2, 3 });
        Assert.Contains(6, new[] { Casilla(1), Casilla(2) });
        Juego.SinExcepciones();
    }

    [Fact]
    public void TodosSeJuntanEnLaCasilla()
    {
        // Four dice: 1 + 2 + 3 + 4 = 10, which lands on obstacle 3 at square 10. All four pieces
        // gather there, each within 0.45 of the centre, and the turn wraps from 3 to 0.
        ManagerJuego m = Partida(4, 4, true, true, true, true);
        Poner(10, 3);
        Arte.Botones["Quien3"]();
        Tirar(3, 1, 2, 3, 4);
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(10, Casilla(i));
            Assert.True(Vector3.Distance(Centro(10), m.FichasJugadores[i].position) < 0.45f);
        }
        Assert.Equal(0, m.Datos.TurnoDelJugador);
        Juego.SinExcepciones();
    }

    [Fact]
    public void VolverAlInicio()
    {
        ManagerJuego m = Partida(2, 1, true, true);
        // Obstacle 4 at square 3 sends the piece back to square 0 and its start slot.
        Poner(3, 4);
        Arte.Botones["Quien0"]();
        Tirar(0, 3);
        Assert.Equal(0, Casilla(0));
        Cerca(m.HijoCadaPosicion[0].position, m.FichasJugadores[0].position);
        Assert.Equal(1, m.Datos.TurnoDelJugador);
        Juego.SinExcepciones();
    }

    [Fact]
    public void PosicionAleatoriaComoMaximoTresVecesPorTurno()
    {
        ManagerJuego m = Partida(2, 1, true, true);
        // Squares 1 to 62 all hold obstacle 5, so every landing would trigger another random move.
        // The marking line appears exactly three times (Split gives one more part than there are
        // occurrences), then the limit toast shows, and the piece stays centred on wherever it
        // ended.
        for (int i = 1; i < 63; i++) Poner(i, 5);
        Arte.Botones["Quien0"]();
        Tirar(0, 2);
        Host.Run(20);
        string salida = Juego.Salida.ToString();
        Assert.Equal(3, salida.Split("[V] se termino de marcar").Length - 1);
        Assert.True(Juego.Dijo("[toast] Máximo 3 veces el obstáculo 'Posición aleatoria' por turno"));
        Assert.NotEqual(2, Casilla(0));
        Cerca(Centro(Casilla(0)), m.FichasJugadores[0].position);
        Assert.Equal(1, m.Datos.TurnoDelJugador);
        Juego.SinExcepciones();
    }

    [Fact]
    public void PasarseDeLaUltimaCasillaEsLlegarYGanar()
    {
        // Four dice showing 6 move 24 squares: player 0 goes 0, 24, 48, while player 1 with four
        // 1s goes 4, 8. The third throw would reach 72, past square 63, the last of the 8x8 board,
        // and counts as arriving, so player 0 wins.
        ManagerJuego m = Partida(2, 4, true, true);
        Arte.Botones["Quien0"]();
        Tirar(0, 6, 6, 6, 6);
        Tirar(1, 1, 1, 1, 1);
        Tirar(0, 6, 6, 6, 6);
        Tirar(1, 1, 1, 1, 1);
        Assert.Equal(48, Casilla(0));
        Assert.Equal(8, Casilla(1));
        Tirar(0, 6, 6, 6, 6);
        Assert.Equal(63, Casilla(0));
        Cerca(Centro(63), m.FichasJugadores[0].position);
        Assert.True(m.VentanaGanadorEmpate.activeSelf);
        // The winner panel names "Jugador 1" in red, hides the draw text, and the next player's
        // button stays hidden.
        Assert.Equal("Jugador 1", m.Panel.transform.GetChild(1).GetComponent<Text>().text);
        Assert.Equal(Color.red, m.Panel.transform.GetChild(0).GetComponent<Text>().color);
        Assert.False(m.Panel.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(Juego.S<CargarJugadores>().Jugadores[1].BotonJugarIA.gameObject.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void LasIAJueganSolasHastaElFinal()
    {
        // Seed 7 fixes the random choices for four AI players. The loop runs up to 300 periods of
        // 10 simulated seconds until someone wins, and each AI (indices 0 to 3) must have thrown
        // at least once.
        Random.InitState(7);
        ManagerJuego m = Partida(4, 1, false, false, false, false);
        Arte.Botones["QuienAleatorio"]();
        for (int t = 0; t < 300 && !m.VentanaGanadorEmpate.activeSelf; t++) Host.Run(10);
        Assert.True(m.VentanaGanadorEmpate.activeSelf);
        for (int i = 0; i < 4; i++) Assert.True(Juego.Dijo("El jugador " + i + " presiono el boton de Jugar"));
        Juego.SinExcepciones();
    }
}
