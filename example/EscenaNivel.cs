// The level scene "2Nivel" as Unity would load it: one "Scripts" object with every script of the
// level, the objects the scripts walk (players' pieces and start slots, dice, camera with one child
// per player, windows, the end panel) and the inspector values the code reads. Art is a blank
// placeholder. No game logic here: the scripts do all of it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Static settings that Construir reads each time it builds the scene, so they must be set before
/// the build to take effect.
/// </summary>
public static class EscenaNivel
{
    /// <summary>Players in the match, 2..4 (the scene's CargarJugadores.CantidadDeJugadores).</summary>
    public static int Jugadores = 2;
    /// <summary>Dice per roll, 1..4 (CargarJugadores.CantidadDeDados).</summary>
    public static int Dados = 1;
    /// <summary>Which of the four player slots are human; the others are played by the AI.</summary>
    public static bool[] Humanos = { true, false, false, false };

    /// <summary>
    /// Indexed by player slot 0..3 and used for each slot's piece parts, who-starts button, swap
    /// button and DatosDelJugador.ColorDelJugador; the loops below index it directly, so it must
    /// keep four entries.
    /// </summary>
    public static readonly Color[] ColoresJugadores =
    {
        Color.red, Color.blue, Color.green, Color.yellow,
    };

    public static void Registrar()
    {
        // Ties Construir to the scene name "2Nivel" through Host.RegisterScene.
        Host.RegisterScene("2Nivel", Construir);
    }

    public static void Construir()
    {
        // Boton writes every button into Arte.Botones by key, so clearing first drops keys left by
        // an earlier build whose buttons may be gone, where Pulsable would throw.
        Arte.Botones.Clear();

        // The toast plug-in first, so its instance exists before any script speaks.
        new GameObject("AndroidDialogAndToastBinding").AddComponent<AndroidDialogAndToastBinding>();

        // Every level script goes on this one object, and Arte.Rellenar is run over all of its
        // components once the inspector values below are set.
        GameObject scripts = new GameObject("Scripts");
        Arte.Scripts = scripts;
        CargarIdioma idioma = scripts.AddComponent<CargarIdioma>();
        CargarJugadores jugadores = scripts.AddComponent<CargarJugadores>();
        QuienComienzaPrimero quien = scripts.AddComponent<QuienComienzaPrimero>();
        ManagerJuego juego = scripts.AddComponent<ManagerJuego>();
        ManagerDelTablero tablero = scripts.AddComponent<ManagerDelTablero>();
        TableroActualizarTablero actualizar = scripts.AddComponent<TableroActualizarTablero>();
        TableroGeneradorAleatorio generador = scripts.AddComponent<TableroGeneradorAleatorio>();
        VentanaTableroExtras extras = scripts.AddComponent<VentanaTableroExtras>();
        VentanaTableroColoresDelTablero colores = scripts.AddComponent<VentanaTableroColoresDelTablero>();
        VentanasPausaYReiniciar pausa = scripts.AddComponent<VentanasPausaYReiniciar>();
        GUARDARTABLEROGENERADOALEATORIAMENTE guardarTablero = scripts.AddComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>();
        scripts.AddComponent<ZoomYOrbitarCamara>();
        scripts.AddComponent<Azcios>();
        scripts.AddComponent<MensajeTOAST>();

        // Out-of-range settings are pulled into range, e.g. Jugadores = 5 gives 4 and Dados = 0
        // gives 1; CargarJugadores and ManagerJuego both get these clamped values, never the raw
        // fields.
        int cantidadJugadores = Mathf.Clamp(Jugadores, 2, 4);
        int cantidadDados = Mathf.Clamp(Dados, 1, 4);

        // ---------------- Camera: one child per player (where that player's dice are thrown
        // from), then the four slots in front of it where the rolled dice are shown, then the
        // seven poses that show each face (1..6; 0 unused).
        GameObject objCamara = new GameObject("Main Camera");
        objCamara.tag = "MainCamera";
        Camera camara = objCamara.AddComponent<Camera>();
        // Throw origins in camera space, indexed by player slot: players 0 and 1 nearer (z = 3),
        // players 2 and 3 farther (z = 6), on the left or right at x = ±3.
        Vector3[] lados =
        {
            new Vector3(-3f, -2f, 3f), new Vector3(3f, -2f, 3f),
            new Vector3(-3f, -2f, 6f), new Vector3(3f, -2f, 6f),
        };
        for (int i = 0; i < 4; i++)
        {
            // Created first and in slot order, so the camera's children 0..3 are the throw points
            // of players 0..3.
            Arte.Objeto("LanzamientoJugador" + i, objCamara.transform).transform.localPosition = lados[i];
        }
        Transform[] frente = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            frente[i] = Arte.Objeto("DadoAlFrente" + i, objCamara.transform).transform;
            // Side by side in front of the camera: x = -0.9 + 0.6·i gives -0.9, -0.3, 0.3 and 0.9
            // for i = 0..3.
            frente[i].localPosition = new Vector3(-0.9f + 0.6f * i, -0.4f, 3f);
        }
        // Indexed by face value, so caras[n] is the pose for face n; index 0 is never a face and
        // repeats zero only to keep the index equal to the value.
        Vector3[] caras =
        {
            Vector3.zero, Vector3.zero, new Vector3(90, 0, 0), new Vector3(0, 0, 90),
            new Vector3(0, 0, -90), new Vector3(-90, 0, 0), new Vector3(180, 0, 0),
        };
        // The same seven angles are kept twice, as camera children for RotDADOSNumeros and as
        // quaternions for RotacionDadoFinal, both indexed 0..6.
        Transform[] rotCaras = new Transform[7];
        Quaternion[] rotFinal = new Quaternion[7];
        for (int i = 0; i < 7; i++)
        {
            rotCaras[i] = Arte.Objeto("CaraDelDado" + i, objCamara.transform).transform;
            rotCaras[i].localEulerAngles = caras[i];
            rotFinal[i] = Quaternion.Euler(caras[i]);
        }

        // ---------------- Dice check zone (ManagerJuego.cmamut), inactive until a roll.
        GameObject zona = Arte.Objeto("DiceCheckZone", null, false);
        // The zone's component lives on its own object, not on Scripts, which is why it gets a
        // separate Arte.Rellenar call at the end.
        DiceCheckZone dice = zona.AddComponent<DiceCheckZone>();

        // ---------------- Dice: four dice under PapaDados (inactive); the sets of 1..4 share them.
        GameObject papaDados = Arte.Objeto("PapaDados", null, false);
        // Only these four dice exist; the one- to four-dice sets given to ManagerJuego all reuse
        // them, with die 0 in every set.
        Transform[] dados = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject d = Arte.Objeto("Dado" + i, papaDados.transform, false);
            d.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            d.AddComponent<MeshRenderer>().material = Arte.Material("Dado", Color.white);
            d.AddComponent<Rigidbody>();
            BoxCollider caja = d.AddComponent<BoxCollider>();
            // Each die starts with a Rigidbody and its box collider disabled.
            caja.enabled = false;
            dados[i] = d.transform;
        }
        Transform[] fondo = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Built with no parent, unlike the front slots; they become PosDadosAlFondoDeLaCamara,
            // one per die.
            fondo[i] = Arte.Objeto("DadoAlFondo" + i).transform;
        }

        // ---------------- Players' start slots: 0-1 for two players, 2-4 for three, 5-8 for four.
        GameObject padrePosiciones = Arte.Objeto("PosicionesDeLosJugadores");
        // Offsets from the parent, grouped by player count: 0-1 are two slots at x = ±0.2, 2-4
        // form a triangle for three, and 5-8 are the four corners at ±0.2.
        Vector3[] huecos =
        {
            new Vector3(-0.2f, 0, 0), new Vector3(0.2f, 0, 0),
            new Vector3(-0.25f, 0, -0.15f), new Vector3(0.25f, 0, -0.15f), new Vector3(0, 0, 0.25f),
            new Vector3(-0.2f, 0, -0.2f), new Vector3(0.2f, 0, -0.2f), new Vector3(-0.2f, 0, 0.2f), new Vector3(0.2f, 0, 0.2f),
        };
        GameObject[] hijosPosiciones = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            // All nine slots are built inactive whatever the player count and handed over as one
            // array.
            hijosPosiciones[i] = Arte.Objeto("Posicion" + i, padrePosiciones.transform, false);
            hijosPosiciones[i].transform.localPosition = huecos[i];
        }

        // ---------------- Pieces (inactive until a match starts), two coloured parts each.
        List<Transform> fichas = new List<Transform>();
        // All four pieces are built even for a two-player match; piece i belongs to player slot i
        // and takes that slot's colour.
        for (int i = 0; i < 4; i++)
        {
            GameObject ficha = Arte.Objeto("Ficha" + i, null, false);
            GameObject cuerpo = Arte.Objeto("Cuerpo", ficha.transform);
            cuerpo.transform.localPosition = new Vector3(0, 0.25f, 0);
            cuerpo.AddComponent<MeshRenderer>().material = Arte.Material("Ficha" + i + "Cuerpo", ColoresJugadores[i]);
            GameObject cabeza = Arte.Objeto("Cabeza", ficha.transform);
            cabeza.transform.localPosition = new Vector3(0, 0.6f, 0);
            cabeza.AddComponent<MeshRenderer>().material = Arte.Material("Ficha" + i + "Cabeza", ColoresJugadores[i]);
            MaterialesDeCadaFicha materiales = ficha.AddComponent<MaterialesDeCadaFicha>();
            // Body and head, in that order, are the only parts MaterialesDeCadaFicha receives.
            materiales.ObjetosMaterialesDeEstaFicha = new GameObject[] { cuerpo, cabeza };
            fichas.Add(ficha.transform);
        }

        // ManagerJuego and TableroGeneradorAleatorio both receive this same transform.
        GameObject objRaycast = Arte.Objeto("ObjRaycast");

        // ---------------- Canvas: HUD, windows and their labels.
        Transform canvas = Arte.Objeto("Canvas").transform;
        // Every slot 0..18 is filled below, out of order; CargarIdioma gets the whole array, so a
        // label's index, not the order it was created in, is what places it.
        Text[] canvasTextos = new Text[19];

        // Fade-in overlay ("Loading..."), removed by VentanasPausaYReiniciar after half a second.
        GameObject aclarar = Arte.Objeto("ObjAclararPantalla", canvas);
        // Starts active and fully black; the darkening overlay below is built the same way but
        // starts inactive.
        aclarar.AddComponent<Image>().color = Color.black;
        canvasTextos[18] = Arte.Texto("TextoCargando", aclarar.transform);
        GameObject oscurecer = Arte.Objeto("ObjOscurecerPantalla", canvas, false);
        oscurecer.AddComponent<Image>().color = Color.black;

        // HUD
        Button botonPausa = Boton("BotonPausa", canvas, "Pausa", () => pausa.PausarJuego());
        // Etiqueta reads child 0 of the button, which is the label Boton creates first.
        canvasTextos[2] = Etiqueta(botonPausa);
        Button botonNueva = Boton("BotonNuevaPartida", canvas, "NuevaPartida", () => pausa.ActivarVentanaNuevaPartida());
        canvasTextos[6] = Etiqueta(botonNueva);

        // Each player's "Play" button and the number / Stop label.
        List<DatosDelJugador> datosJugadores = new List<DatosDelJugador>();
        for (int i = 0; i < 4; i++)
        {
            // A fresh copy per pass: the lambda would otherwise capture the single loop variable
            // i, and after the loop every button would call Jugar(4).
            int indice = i;
            Button jugar = Boton("BotonJugar" + i, canvas, "Jugar" + i, () => juego.Jugar(indice));
            // Play buttons and Stop labels start hidden; only their references go into
            // DatosDelJugador.
            jugar.gameObject.SetActive(false);
            GameObject numeroStop = Arte.Objeto("NumeroStop" + i, canvas, false);
            Arte.Texto("TextoNumeroStop" + i, numeroStop.transform);
            DatosDelJugador dj = new DatosDelJugador();
            // No name: CargarJugadores names each player "<TextoJugador> N" in the scene's language.
            dj.ColorDelJugador = ColoresJugadores[i];
            // A slot is human only if Humanos is non-null, long enough and true at that index;
            // e.g. Humanos = { true } leaves slots 1..3 to the AI.
            dj.Humano = Humanos != null && i < Humanos.Length && Humanos[i];
            dj.BotonJugarIA = jugar;
            dj.ObjNumeroStop = numeroStop;
            datosJugadores.Add(dj);
        }

        // Who starts (QuienComienzaPrimero): one button per player slot, plus random.
        GameObject ventanaQuien = Arte.Objeto("VentanaQuienComienzaPrimero", canvas, false);
        canvasTextos[17] = Arte.Texto("TituloQuienComienza", ventanaQuien.transform);
        GameObject[] botones = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            int indice = i;
            // Each choice passes its slot index and then hides the window in the same click.
            Button b = Boton("BotonQuien" + i, ventanaQuien.transform, "Quien" + i, () =>
            {
                quien.SeleccionarQuienComienzaPrimero(indice);
                ventanaQuien.SetActive(false);
            });
            // Each button takes its slot's colour; all four are created and passed as Botonones
            // whatever the player count.
            b.GetComponent<Image>().color = ColoresJugadores[i];
            botones[i] = b.gameObject;
        }
        Button quienAleatorio = Boton("BotonQuienAleatorio", ventanaQuien.transform, "QuienAleatorio", () =>
        {
            quien.SeleccionarAleatorio();
            ventanaQuien.SetActive(false);
        });
        canvasTextos[1] = Etiqueta(quienAleatorio);

        // Swap places (obstacle 2, human mover with 3-4 players).
        GameObject ventanaCambiar = Arte.Objeto("VentanaCambiarDePosicion", canvas, false);
        canvasTextos[16] = Arte.Texto("PreguntaCambiarDePosicion", ventanaCambiar.transform);
        GameObject[] botonesCambiar = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            int indice = i;
            Button b = Boton("BotonCambiar" + i, ventanaCambiar.transform, "Cambiar" + i, () => juego.MetodoCambiarDePosicion(indice));
            b.GetComponent<Image>().color = ColoresJugadores[i];
            // Hidden until the window shows the other players' buttons (a 4th player's too only in a 4-player match).
            b.gameObject.SetActive(false);
            // One row at x = -150 + 100·i, giving -150, -50, 50 and 150.
            b.transform.localPosition = new Vector3(-150f + 100f * i, 0, 0);
            botonesCambiar[i] = b.gameObject;
        }
        // It has an Image and a label but no Button, so it takes no clicks; its label is the
        // language slot at index 3.
        GameObject botonFalsoYo = Arte.Objeto("BotonFalsoYo", ventanaCambiar.transform);
        botonFalsoYo.AddComponent<Image>();
        canvasTextos[3] = Arte.Texto("TextoYo", botonFalsoYo.transform);
        Button cambiarAleatorio = Boton("BotonCambiarAleatorio", ventanaCambiar.transform, "CambiarAleatorio", () => juego.MetodoCambiarDePosicionALEATORIO());

        // Pause window and its "save the match?" prompt; new-game window.
        GameObject ventanaPausa = Arte.Objeto("VentanaPausa", canvas, false);
        canvasTextos[0] = Arte.Texto("TextoIdioma", ventanaPausa.transform);
        // These two labels fill language slots 4 and 5.
        canvasTextos[4] = Etiqueta(Boton("BotonContinuar", ventanaPausa.transform, "Continuar", () => pausa.BOTONVentanaPausaContinuar()));
        canvasTextos[5] = Etiqueta(Boton("BotonGuardarPartida", ventanaPausa.transform, "GuardarPartida", () => pausa.BOTONVentanaPausaMenu()));

        GameObject miniGuardar = Arte.Objeto("MiniVentanaGuardarPartida", canvas, false);
        canvasTextos[7] = Arte.Texto("TituloGuardarPartida", miniGuardar.transform);
        canvasTextos[8] = Arte.Texto("PreguntaGuardarPartida", miniGuardar.transform);
        canvasTextos[9] = Etiqueta(Boton("BotonGuardarSi", miniGuardar.transform, "GuardarSi", () => pausa.BotonGUARDARPARTIDASi()));
        canvasTextos[10] = Etiqueta(Boton("BotonGuardarNo", miniGuardar.transform, "GuardarNo", () => pausa.BotonGUARDARPARTIDANo()));
        // The close button's label is not collected into canvasTextos.
        Boton("BotonCerrarGuardar", miniGuardar.transform, "CerrarGuardar", () => pausa.DesactivarVentanaGuardarPartida());

        GameObject ventanaNueva = Arte.Objeto("VentanaNuevaPartida", canvas, false);
        canvasTextos[11] = Arte.Texto("PreguntaNuevaPartida", ventanaNueva.transform);
        Boton("BotonNuevaPartidaSi", ventanaNueva.transform, "NuevaPartidaSi", () => pausa.BotonNuevaPartidaSi());
        Boton("BotonNuevaPartidaNo", ventanaNueva.transform, "NuevaPartidaNo", () => pausa.DesactivarVentanaNuevaPartida());

        // Win / draw window. Panel children: 0 winner label (in the winner's colour), 1 winner's
        // name, 2 and 3 draw texts, 4 "save board (NxN)" button (child 0 its label); then menu and
        // restart.
        GameObject ventanaGanador = Arte.Objeto("VentanaGanadorEmpate", canvas, false);
        // Panel's child order comes from creation order: winner label 0, name 1, draw texts 2 and
        // 3, save button 4, menu 5, restart 6; the small save-board window is parented to the
        // window, not the panel, so it does not shift them. Adding a panel child earlier would
        // change these indices.
        GameObject panel = Arte.Objeto("Panel", ventanaGanador.transform);
        panel.AddComponent<Image>();
        canvasTextos[13] = Arte.Texto("TextoGanador", panel.transform);
        // This label is not put into canvasTextos.
        Arte.Texto("TextoNombreGanador", panel.transform);
        canvasTextos[14] = Arte.Texto("TextoEmpate", panel.transform);
        canvasTextos[15] = Arte.Texto("TextoNadiePuedeJugar", panel.transform);
        // The "save board" button opens the save-board window (closed by Escape) and saves the board.
        GameObject miniGuardarTablero = Arte.Objeto("MiniVentanaGuardarTableroAleatorio", ventanaGanador.transform, false);
        // Opens the small save-board window first and then calls the save.
        Button botonGuardarTablero = Boton("BotonGuardarTablero", panel.transform, "GuardarTablero", () =>
        {
            miniGuardarTablero.SetActive(true);
            guardarTablero.BotonGuardarTablero();
        });
        // The save-board button starts hidden.
        botonGuardarTablero.gameObject.SetActive(false);
        // The menu button's label goes to CargarIdioma.TextoMenu instead of into canvasTextos.
        Text textoMenu = Etiqueta(Boton("BotonGanadorMenu", panel.transform, "GanadorMenu", () => pausa.BOTONVentanaGANADOREMPATEMenu()));
        canvasTextos[12] = Etiqueta(Boton("BotonGanadorReiniciar", panel.transform, "GanadorReiniciar", () => pausa.BOTONVentanaGANADOREMPATEReiniciar()));

        // ---------------- Inspector values.
        idioma.TextosIdiomas = new TextAsset[] { Arte.Idioma("nivel_es.txt"), Arte.Idioma("nivel_en.txt") };
        // Assigned only after all 19 slots have been filled above.
        idioma.CanvasTextos = canvasTextos;
        // The random-swap button's label is also kept out of canvasTextos and handed over as
        // TextoAleatorio.
        idioma.TextoAleatorio = Etiqueta(cambiarAleatorio);
        idioma.TextoMenu = textoMenu;

        // CargarJugadores and ManagerJuego get the same clamped counts, so a change to one count
        // must be made for both.
        jugadores.CantidadDeJugadores = cantidadJugadores;
        jugadores.CantidadDeDados = cantidadDados;
        // Always four entries, one per slot, even when fewer players take part.
        jugadores.Jugadores = datosJugadores;

        quien.VentanaQuienComienzaPrimero = ventanaQuien;
        quien.Botonones = botones;

        juego.CantidadDeJugadores = cantidadJugadores;
        juego.CantidadDeDados = cantidadDados;
        juego.FichasJugadores = fichas;
        // The match starts from an empty save record, with both of its lists allocated and empty.
        juego.Datos = new PartidaGuardada { DatosDeCadaJugador = new List<JugadorGuardado>(), DatosDeCadaDado = new List<DadoGuardado>() };
        juego.PadrePosicionesDeTodosLosJugadores = padrePosiciones.transform;
        juego.HijoCadaPosicion = new List<Transform>();
        juego.HijosPosicionesDeCadaJugadorDestruirAlInicio = hijosPosiciones;
        juego.cmamut = dice;
        juego.Camara = objCamara.transform;
        juego.PapaDados = papaDados.transform;
        // Dice layouts relative to the dice parent, one per dice count: one die at the origin, two
        // at x = ±0.6, three at x = -1, 0 and 1, and four on the corners of a square 1.2 wide.
        juego.HijoPosiciones1Dado = Vector3.zero;
        juego.HijoPosiciones2Dados = new[] { new Vector3(-0.6f, 0, 0), new Vector3(0.6f, 0, 0) };
        juego.HijoPosiciones3Dados = new[] { new Vector3(-1f, 0, 0), new Vector3(0, 0, 0), new Vector3(1f, 0, 0) };
        juego.HijoPosiciones4Dados = new[]
        {
            new Vector3(-0.6f, 0, -0.6f), new Vector3(0.6f, 0, -0.6f), new Vector3(-0.6f, 0, 0.6f), new Vector3(0.6f, 0, 0.6f),
        };
        juego.RotDADOSNumeros = rotCaras;
        // The sets share the same transforms, so a change to die 0 shows in all four sets.
        juego.UnDadoPrimerDado = dados[0];
        juego.DosDados = new[] { dados[0], dados[1] };
        juego.TresDados = new[] { dados[0], dados[1], dados[2] };
        juego.CuatroDados = new[] { dados[0], dados[1], dados[2], dados[3] };
        juego.RotacionDadoFinal = rotFinal;
        juego.Dados = new List<Transform>();
        // New lists copied from the arrays, keeping index order 0..3.
        juego.PosDadosAlFondoDeLaCamara = new List<Transform>(fondo);
        juego.PosDadosAlFrenteDeLaCamara = new List<Transform>(frente);
        juego.CaminoNormal = Arte.Material("CaminoNormal", Color.white);
        // The marked path uses the colour (1, 0.55, 0).
        juego.CaminoMarcado = Arte.Material("CaminoMarcado", new Color(1f, 0.55f, 0f));
        // Piece facing per square direction (TableroValoresPorDefecto.Rotaciones): 0 +x, 1 +z, 2 -x, 3 -z.
        juego.RotacionesDeLasFichas = new[]
        {
            new Vector3(0, 90, 0), new Vector3(0, 0, 0), new Vector3(0, 270, 0), new Vector3(0, 180, 0),
        };
        // Facing the orange arrow's target, direction 0 up (+z) clockwise to 7 up-left.
        Vector3[] mirando = new Vector3[8];
        // Yaw is 45·i degrees (0, 45, 90 … 315); e.g. direction 2 gives 90, facing +x.
        for (int i = 0; i < 8; i++) mirando[i] = new Vector3(0, 45 * i, 0);
        juego.RotacionesDeLasFichasMirandoAlDestinoDeLaFlechaAnaranjada = mirando;
        juego.PosicionesDeLosOtrosJugadores = new List<int>();
        juego.PosicionesAleatoriasDelObstaculoPOSICIONALEATORIA = new List<int>();
        juego.PosiblesVictimas = new List<int>();
        juego.ObjRaycast = objRaycast.transform;
        // Clone gives ManagerJuego its own array, so writes to it change neither
        // Tableros.Direcciones nor the generator's copy.
        juego.Posiciones = (Vector3[])Tableros.Direcciones.Clone();
        juego.VentanaGanadorEmpate = ventanaGanador;
        juego.Panel = panel;
        juego.ObjVentanaObstaculoCambiarDePosicion = ventanaCambiar;
        juego.BotonFalsoYo = botonFalsoYo;
        juego.BotonesCambiar = botonesCambiar;

        // The board manager moves the same camera transform that ManagerJuego receives.
        tablero.Camara = objCamara.transform;
        // Camera poses per board size N (index = N): above the board's centre, looking down at it.
        tablero.PosicionCamara2Jugadores = new Vector3[11];
        tablero.RotacionCamara2Jugadores = new Vector3[11];
        tablero.PosicionCamara3o4Jugadores = new Vector3[11];
        tablero.RotacionCamara3o4Jugadores = new Vector3[11];
        for (int n = 0; n < 11; n++)
        {
            // Worked for N = 8: centro = 3.5 and alto2 = 12.6; pitched 60° down, the camera sits
            // back by 12.6 / tan 60° ≈ 7.27, at z ≈ -3.77, so its view axis meets the ground at
            // (3.5, 0, 3.5). Max keeps N = 0 and N = 1 both centred at 0.
            float centro = (Mathf.Max(n, 1) - 1) / 2f;
            float alto2 = 1.2f * n + 3f;
            tablero.PosicionCamara2Jugadores[n] = new Vector3(centro, alto2, centro - alto2 / Mathf.Tan(60f * Mathf.Deg2Rad));
            tablero.RotacionCamara2Jugadores[n] = new Vector3(60f, 0f, 0f);
            // With three or four players the camera is higher and steeper at 70°; e.g. N = 8 gives
            // a height of 13.4 and z ≈ 3.5 - 4.88 = -1.38.
            float alto34 = 1.3f * n + 3f;
            tablero.PosicionCamara3o4Jugadores[n] = new Vector3(centro, alto34, centro - alto34 / Mathf.Tan(70f * Mathf.Deg2Rad));
            tablero.RotacionCamara3o4Jugadores[n] = new Vector3(70f, 0f, 0f);
        }

        // The board prefabs come from Tableros.CrearPrefabs.
        actualizar.PrefabTableros = Tableros.CrearPrefabs();

        // The generator shares the scene's TableroActualizarTablero and ObjRaycast but gets its
        // own clone of Direcciones.
        generador.Scripttableroactualizartablero = actualizar;
        generador.ObjRaycast = objRaycast.transform;
        generador.Posiciones = (Vector3[])Tableros.Direcciones.Clone();
        generador.Datos = Tableros.OpcionesPorDefecto();
        // No obstacles are queued and all three bookkeeping lists start empty.
        generador.CantidadDeObstaculos = new ObstaculosPorGenerar { datosss = new List<ObstaculoPorGenerar>() };
        generador.ObjetosDePapaCuadradosQueLeQuiteSuTagDeCuadrado = new List<GameObject>();
        generador.IntIndiceRotacionDeLaFlechaAnaranjada = new List<int>();
        generador.IntCasillaSeleccionadaEnBaseALaRotacionDeLaFlechaAnaranajada = new List<int>();

        // The extras and colours windows take their values from Tableros rather than from objects
        // built here.
        Tableros.RellenarExtras(extras);
        Tableros.RellenarColores(colores);

        // Both overlays, the pause and new-game windows and both small save windows are handed to
        // VentanasPausaYReiniciar.
        pausa.ObjAclararPantalla = aclarar;
        pausa.ObjOscurecerPantalla = oscurecer;
        pausa.VentanaPausa = ventanaPausa;
        pausa.VentanaNuevaPartida = ventanaNueva;
        pausa.MiniVentanaGuardarPartida = miniGuardar;
        pausa.MiniVentanaGuardarTableroAleatorio = miniGuardarTablero;

        guardarTablero.TextoBotonGuardarTablero = Etiqueta(botonGuardarTablero);

        // Runs after every field above has been set; GetComponents<Component> also returns the
        // Transform, so Rellenar sees it along with each script.
        foreach (Component c in scripts.GetComponents<Component>())
        {
            Arte.Rellenar(c);
        }
        // The dice zone's component is not on Scripts, so it needs this separate call.
        Arte.Rellenar(dice);
    }

    /// <summary>
    /// A scene button: Image, Button, child 0 its label. The listener is its onClick in the scene;
    /// "pulsar clave" presses it only while it is on screen and interactable.
    /// </summary>
    static Button Boton(string nombre, Transform padre, string clave, UnityAction accion)
    {
        // The label is created right after the Image and Button, as the object's first child,
        // which Etiqueta depends on.
        GameObject go = Arte.Objeto(nombre, padre);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        Arte.Texto("Texto" + nombre, go.transform);
        // A null listener is allowed; every call in this file passes one.
        if (accion != null) b.onClick.AddListener(accion);
        // A later button registered under the same key replaces the earlier entry.
        if (clave != null) Arte.Botones[clave] = Pulsable(clave, b);
        return b;
    }

    static Text Etiqueta(Button b)
    {
        // Throws if the button has no child; only buttons made by Boton are passed here.
        return b.transform.GetChild(0).GetComponent<Text>();
    }

    static Action Pulsable(string clave, Button b)
    {
        // The checks run when the button is pressed, not when it is registered, in this order:
        // destroyed (Unity's null comparison), hidden in the hierarchy, not interactable; only
        // then does onClick run, with the same listeners a real click would fire.
        return () =>
        {
            if (b == null) throw new InvalidOperationException("el botón " + clave + " ya no existe");
            if (!b.gameObject.activeInHierarchy) throw new InvalidOperationException("el botón " + clave + " no está a la vista");
            if (!b.interactable) throw new InvalidOperationException("el botón " + clave + " no está habilitado");
            b.onClick.Invoke();
        };
    }
}
