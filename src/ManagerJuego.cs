/*
 * Runs a match: rolls dice with physics, advances the current player's piece over the board's
 * square children, applies square obstacles, detects a win or a draw, rotates turns and auto-saves
 * to a JSON file. A turn flows from Jugar through the dice polling, AcercarLosDadosALaCamara and
 * MarcarCasillasCorutina, then on to SeEncontroXObstaculo or CambiarDePosicionCorutina, and
 * finally PASARALSIGUIENTETURNO. State is shared through Datos (turn, each player's square, stop
 * penalties) and POSICIONDELJUGADORSELECCIONADO, which the obstacle coroutines read and rewrite.
 * Each timed stage starts the next one through Invoke, InvokeRepeating or a coroutine instead of
 * returning a value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Reaches CargarJugadores, TableroActualizarTablero, ZoomYOrbitarCamara, QuienComienzaPrimero and
/// the other helper components through GetComponent, so they are expected on this same GameObject.
/// </summary>
public class ManagerJuego : MonoBehaviour {

    [Header("Jugadores (2-4)")]
    [Range(2, 4)]
    public int CantidadDeJugadores = 2;

    /// <summary>
    /// Indexed by player number from 0 to CantidadDeJugadores-1. The same index selects
    /// Datos.DatosDeCadaJugador, CargarJugadores.Jugadores and HijoCadaPosicion.
    /// </summary>
    public List<Transform> FichasJugadores;

    [Header("Datos que se guardaran")]
    public PartidaGuardada Datos;
    /// <summary>
    /// Parent of the per-player slot transforms. Moving it onto a square moves every slot in
    /// HijoCadaPosicion with it, so pieces copied to those slots stand side by side on that square.
    /// </summary>
    public Transform PadrePosicionesDeTodosLosJugadores;
    public List<Transform> HijoCadaPosicion;

    /// <summary>
    /// Nine slot objects: 0-1 serve two players, 2-4 serve three and 5-8 serve four.
    /// MetodoLlamarEstoDesdeCargarJugadoresEnElAwake keeps one group and destroys the rest.
    /// </summary>
    public GameObject[] HijosPosicionesDeCadaJugadorDestruirAlInicio;

    [Header("Dados (1-4)")]
    [Range(1,4)]
    public int CantidadDeDados = 1;
    [Header("Dado")]
    public DiceCheckZone cmamut;

    public Transform Camara;
    public Transform PapaDados;
    /// <summary>
    /// Local offsets under PapaDados for each die count, so several dice start apart instead of
    /// overlapping.
    /// </summary>
    public Vector3[] HijoPosiciones2Dados = new Vector3[2];
    public Vector3[] HijoPosiciones3Dados = new Vector3[3];
    public Vector3[] HijoPosiciones4Dados = new Vector3[4];
    /// <summary>
    /// Indexed by face value 1 to 6. The landing animation turns each die toward
    /// RotDADOSNumeros[value].rotation so the face matches the chosen number.
    /// </summary>
    public Transform[] RotDADOSNumeros = new Transform[7];
    public Transform[] DosDados = new Transform[2];
    public Transform[] TresDados = new Transform[3];
    public Transform[] CuatroDados = new Transform[4];
    public Quaternion[] RotacionDadoFinal = new Quaternion[7];
    public List<Transform> Dados;
	
	[Header("Dados: Extras")]
	public Vector3 HijoPosiciones1Dado;
	[Range(0, 1)]
	public float numero;
	public Transform UnDadoPrimerDado;
	/// <summary>
	/// Per-die start and end transforms for that flight. The start entries are overwritten with
	/// each die's landed pose before the interpolation begins.
	/// </summary>
	public List<Transform> PosDadosAlFondoDeLaCamara;
	public List<Transform> PosDadosAlFrenteDeLaCamara;

    [Header("otros...")]
    public int ResultadoDeLaSumaDeTodosLosDados;

    [Header("Todo: Obstaculos, parpadear, etc")]
    [Range(0, 1)]
    private float NumeroParpadeante = 1f;
    private bool SumarORestar;
    private bool PuedoParpadear;

    public GameObject ObjPrefabTablero;
    public GameObject ObjPapaCuadrados;

    /// <summary>
    /// MarcarInicio and MarcarFin bound a half-open range of square indices marked for a move:
    /// MarcarInicio is included, MarcarFin is not.
    /// </summary>
    public int MarcarInicio;
    public int MarcarFin;

    public Material CaminoNormal;
    public Material CaminoMarcado;

    /// <summary>
    /// Square index of the moving player during a turn. It is set after the marking step and
    /// rewritten by the arrow, random-position and swap paths before obstacles are read.
    /// </summary>
    public int POSICIONDELJUGADORSELECCIONADO;

    public TableroDatosQueSeGuardaran tableroDatosQueseGuardarannn;

    public Vector3[] RotacionesDeLasFichas = new Vector3[4];
    /// <summary>
    /// One entry per player, holding the square of each other player. The mover's own entry is
    /// -100, a value no square index can equal, so the occupancy check skips it.
    /// </summary>
    public List<int> PosicionesDeLosOtrosJugadores;
    public Transform ObjRaycast;

    /// <summary>
    /// Both arrays are indexed by orange-arrow direction 0 to 7. The first gives the facing toward
    /// the arrow's target; the second gives the offset from the current square to probe for that
    /// target.
    /// </summary>
    public Vector3[] RotacionesDeLasFichasMirandoAlDestinoDeLaFlechaAnaranjada = new Vector3[8];
    public Vector3[] Posiciones = new Vector3[8];

    /// <summary>
    /// Target square found by the arrow raycast. It is reset to 1 at every turn change, so a
    /// raycast that hits nothing leaves 1 or the value from earlier in the same turn.
    /// </summary>
    public int IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada = 1;

    [Header("Ventanas: Ganador/Empate")]
    public GameObject VentanaGanadorEmpate;
    public GameObject Panel;

    /// <summary>
    /// Counts the random-position jumps in the current turn. It starts at 1 and is incremented only
    /// when a jump lands on another obstacle; the jump branch runs while the count is below 4, so
    /// at most three jumps happen per turn.
    /// </summary>
    public int LimiteDe3VecesPorTurnoElObstaculoDePosicionAleatoria = 1;
    public List<int> PosicionesAleatoriasDelObstaculoPOSICIONALEATORIA;
    public int NuevaPosicionAleatoriaxDDD = 1;

    [Header("Ventana: Cambiar de posicion")]
    public GameObject ObjVentanaObstaculoCambiarDePosicion;
    public GameObject BotonFalsoYo;
    public GameObject[] BotonesCambiar = new GameObject[4];

    /// <summary>
    /// Indices of every player except the current one, rebuilt each time the swap obstacle runs
    /// with three or four players.
    /// </summary>
    public List<int> PosiblesVictimas;

    [Header("TEXTO TEXTO TEXTO")]
    public string TextoNumero = "Número:";

    public string TextoToast1 = "Máximo 3 veces el obstáculo 'Posición aleatoria' por turno, para evitar un bucle infinito";

    #region Guardar y Cargar //////////////////////////////////////////////--------------------------------------******++++++
    /// <summary>
    /// ModoDeGuardado is clamped to 1-3. Only mode 3 also stores dice poses and the roll sum, so a
    /// resume can show the rolled number again; modes 1 and 2 store just pieces, camera and board
    /// size. Writing by index requires DatosDeCadaDado and DatosDeCadaJugador to already hold
    /// CantidadDeDados and CantidadDeJugadores entries, which ModoNuevaPartida or a loaded save
    /// provides.
    /// </summary>
    public void GuardarAutomaticamente(int ModoDeGuardado)
    {
        ModoDeGuardado = Mathf.Clamp(ModoDeGuardado, 1, 3);

        Datos.MODODEGUARDADO = ModoDeGuardado;
        // The board side length is recorded on every save so ManagerDelTablero can instantiate the
        // matching prefab on resume.
        Datos.TamanioDelTableroGeneradoAleatoriamente = GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada;

        if(ModoDeGuardado != 1 && ModoDeGuardado != 2)
        {
            for (int i = 0; i < CantidadDeDados; i++)
            {
                Datos.DatosDeCadaDado[i].PosicionDeEsteDadoX = Dados[i].position.x;
                Datos.DatosDeCadaDado[i].PosicionDeEsteDadoY = Dados[i].position.y;
                Datos.DatosDeCadaDado[i].PosicionDeEsteDadoZ = Dados[i].position.z;

                Datos.DatosDeCadaDado[i].RotacionDeEsteDadoX = Dados[i].eulerAngles.x;
                Datos.DatosDeCadaDado[i].RotacionDeEsteDadoY = Dados[i].eulerAngles.y;
                Datos.DatosDeCadaDado[i].RotacionDeEsteDadoZ = Dados[i].eulerAngles.z;
            }

            Datos.ResultadoDeLaSumaDeTodosLosDados = ResultadoDeLaSumaDeTodosLosDados;
        }

        for (int i = 0; i < CantidadDeJugadores; i++)
        {
            Datos.DatosDeCadaJugador[i].PosicionDeEstaFichaX = FichasJugadores[i].position.x;
            Datos.DatosDeCadaJugador[i].PosicionDeEstaFichaY = FichasJugadores[i].position.y;
            Datos.DatosDeCadaJugador[i].PosicionDeEstaFichaZ = FichasJugadores[i].position.z;

            Datos.DatosDeCadaJugador[i].RotacionDeEstaFichaX = FichasJugadores[i].eulerAngles.x;
            Datos.DatosDeCadaJugador[i].RotacionDeEstaFichaY = FichasJugadores[i].eulerAngles.y;
            Datos.DatosDeCadaJugador[i].RotacionDeEstaFichaZ = FichasJugadores[i].eulerAngles.z;
        }

        Datos.CamaraPosX = Camara.position.x;
        Datos.CamaraPosY = Camara.position.y;
        Datos.CamaraPosZ = Camara.position.z;

        Datos.CamaraRotX = Camara.eulerAngles.x;
        Datos.CamaraRotY = Camara.eulerAngles.y;
        Datos.CamaraRotZ = Camara.eulerAngles.z;

        // Writes the whole Datos to disk, including the turn, squares and stop flags that other
        // methods keep up to date.
        Guardar();

        print("[5 ESTRELLAS]Guarde automaticamente, ModoDeGuardado: " + ModoDeGuardado);
    }

    /// <summary>
    /// Mode 1 reopens the who-goes-first window. Mode 2 hands the turn back to the saved player.
    /// Any other mode puts the dice back and replays the square marking with the saved sum. In
    /// every mode, pieces and camera are restored afterwards. Returns true only when the file was
    /// read.
    /// </summary>
    public bool CargarAutomaticamente()
    {
        // A saved match that can't be read is not resumed: the level starts a new one.
        if (!Cargar())
        {
            return false;
        }

        if(Datos.MODODEGUARDADO == 1)
        {
            //Quien comienza primero
            GetComponent<QuienComienzaPrimero>().ActualizarVentanaQuienComienza();
        }
        else if (Datos.MODODEGUARDADO == 2)
        {
            //Turno perderdio, jugaras el mismo jugador
            Invoke("ModoDeGuardado2Ejecutar", 0.25f);
        }
        else
        {
            print("3333333333333333333333333333333333333");


            for (int i = 0; i < CantidadDeDados; i++)
            {
                Dados[i].gameObject.SetActive(true);
                Dados[i].position = new Vector3(Datos.DatosDeCadaDado[i].PosicionDeEsteDadoX, Datos.DatosDeCadaDado[i].PosicionDeEsteDadoY, Datos.DatosDeCadaDado[i].PosicionDeEsteDadoZ);

                Dados[i].eulerAngles = new Vector3(Datos.DatosDeCadaDado[i].RotacionDeEsteDadoX, Datos.DatosDeCadaDado[i].RotacionDeEsteDadoY, Datos.DatosDeCadaDado[i].RotacionDeEsteDadoZ);
            }

            ResultadoDeLaSumaDeTodosLosDados = Datos.ResultadoDeLaSumaDeTodosLosDados;
            // The saved sum is shown on the current player's label, as it was before the save, so
            // the replayed marking matches what is displayed.
            GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.SetActive(true);
            GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.transform.GetChild(0).GetComponent<Text>().text = TextoNumero + " " + ResultadoDeLaSumaDeTodosLosDados;

            // The delay grows with the dice count, matching the pause used after a live roll: 1
            // die waits 1 s, 2 dice 1.5 s, 3 dice 2 s, and any other count 2.5 s.
            float TIEMPO = 1;
            if (CantidadDeDados == 1) { TIEMPO = 1; }
            else if (CantidadDeDados == 2) { TIEMPO = 1.5f; }
            else if (CantidadDeDados == 3) { TIEMPO = 2; }
            else { TIEMPO = 2.5f; }

            Invoke("MarcarCasillas", TIEMPO);
        }

        for (int i = 0; i < CantidadDeJugadores; i++)
        {
            // Stop labels are restored for each penalised player, since those labels are set only
            // when the penalty is applied, not on load.
            if (Datos.DatosDeCadaJugador[i].CastigoStop)
            {
                GetComponent<CargarJugadores>().Jugadores[i].ObjNumeroStop.SetActive(true);
                GetComponent<CargarJugadores>().Jugadores[i].ObjNumeroStop.transform.GetChild(0).GetComponent<Text>().text = "Stop";
            }

            FichasJugadores[i].position = new Vector3(Datos.DatosDeCadaJugador[i].PosicionDeEstaFichaX, Datos.DatosDeCadaJugador[i].PosicionDeEstaFichaY, Datos.DatosDeCadaJugador[i].PosicionDeEstaFichaZ);

            FichasJugadores[i].eulerAngles = new Vector3(Datos.DatosDeCadaJugador[i].RotacionDeEstaFichaX, Datos.DatosDeCadaJugador[i].RotacionDeEstaFichaY, Datos.DatosDeCadaJugador[i].RotacionDeEstaFichaZ);

            FichasJugadores[i].gameObject.SetActive(true);
        }

        Camara.position = new Vector3(Datos.CamaraPosX, Datos.CamaraPosY, Datos.CamaraPosZ);

        Camara.eulerAngles = new Vector3(Datos.CamaraRotX, Datos.CamaraRotY, Datos.CamaraRotZ);

        // The orbit controller receives the saved yaw (rotation Y) and pitch (rotation X) so its
        // angles agree with the restored camera orientation.
        GetComponent<ZoomYOrbitarCamara>().currentX = Datos.CamaraRotY;
        GetComponent<ZoomYOrbitarCamara>().currentY = Datos.CamaraRotX;
        return true;
    }

    /// <summary>
    /// PASARALSIGUIENTETURNO adds one before checking, so subtracting one first lands back on the
    /// saved player. For example, saved turn 2 becomes 1 and then 2 again; saved turn 0 becomes -1
    /// and then 0.
    /// </summary>
    private void ModoDeGuardado2Ejecutar()
    {
        Datos.TurnoDelJugador -= 1;

        PASARALSIGUIENTETURNO();
    }

    /// <summary>
    /// Guarda los datos: Posiciones y Rotaciones de los jugadores y del Dado, Datos sobre el tablero
    /// </summary>
    public void Guardar()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/Partida guardada"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/Partida guardada");
        }

        // The file name is fixed, so every save overwrites the previous one; JsonUtility
        // serializes only Datos' serializable public fields.
        File.WriteAllText(Application.persistentDataPath + "/Partida guardada/DadosDeLaPartidaGuardada.d", JsonUtility.ToJson(Datos));

        print("Guarde: /Partida guardada/DadosDeLaPartidaGuardada.d");
    }

    /// <summary>
    /// Carga los datos guardados: Posiciones y rotaciones de los jugadores y del Dado, etc...
    /// </summary>
    public bool Cargar()
    {
        if (File.Exists(Application.persistentDataPath + "/Partida guardada/DadosDeLaPartidaGuardada.d"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/Partida guardada/DadosDeLaPartidaGuardada.d");
            try
            {
                Datos = JsonUtility.FromJson<PartidaGuardada>(json);

                print("Cargue: /Partida guardada/DadosDeLaPartidaGuardada.d");
                return true;
            }
            catch (System.ArgumentException)
            {
                print("No puedo cargar '/Partida guardada/DadosDeLaPartidaGuardada.d', falta guardar primero");
            }
        }
        else
        {
            print("No puedo cargar '/Partida guardada/DadosDeLaPartidaGuardada.d', falta guardar primero");
        }
        return false;
    }
    #endregion //FIN - Guardar y Cargar //////////////////////////////////////////////--------------------------------------******++++++

    /// <summary>
    /// Records are appended, so both lists are expected to be empty when a new match starts; their
    /// indices then line up with player and die numbers. Every value starts at zero, and square 0
    /// is the start.
    /// </summary>
    public void ModoNuevaPartida()
    {
        //Jugadores
        for (int i = 0; i < CantidadDeJugadores; i++)
        {
            JugadorGuardado NuevoItem = new JugadorGuardado();
            NuevoItem.PosicionDelJugador = 0;
            NuevoItem.CastigoStop = false;

            NuevoItem.PosicionDeEstaFichaX = 0;
            NuevoItem.PosicionDeEstaFichaY = 0;
            NuevoItem.PosicionDeEstaFichaZ = 0;

            NuevoItem.RotacionDeEstaFichaX = 0;
            NuevoItem.RotacionDeEstaFichaY = 0;
            NuevoItem.RotacionDeEstaFichaZ = 0;

            Datos.DatosDeCadaJugador.Add(NuevoItem);
        }

        //Dados
        for (int i = 0; i < CantidadDeDados; i++)
        {
            DadoGuardado NuevoItem = new DadoGuardado();

            NuevoItem.PosicionDeEsteDadoX = 0;
            NuevoItem.PosicionDeEsteDadoY = 0;
            NuevoItem.PosicionDeEsteDadoZ = 0;

            NuevoItem.RotacionDeEsteDadoX = 0;
            NuevoItem.RotacionDeEsteDadoY = 0;
            NuevoItem.RotacionDeEsteDadoZ = 0;

            Datos.DatosDeCadaDado.Add(NuevoItem);
        }

        print("ManagerJuego - Metodo: ModoNuevaPartida");

        // The slot parent is moved to square 0, the first child of PapaCuadrados, before the
        // pieces copy slot positions, so every piece starts side by side on the first square.
        PadrePosicionesDeTodosLosJugadores.position = GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(0).position;

        for (int i = 0; i < CantidadDeJugadores; i++)
        {
            FichasJugadores[i].position = HijoCadaPosicion[i].position;

            FichasJugadores[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Keeps the slot group for the player count, activates it and destroys the others; any count
    /// other than 2 or 3 takes the four-player group. HijoCadaPosicion is filled only here, so this
    /// must run before ModoNuevaPartida or any other code indexes it.
    /// </summary>
    public void MetodoLlamarEstoDesdeCargarJugadoresEnElAwake()
    {
        //Hijos
        if (CantidadDeJugadores == 2)
        {
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[0].transform);
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[1].transform);

            HijosPosicionesDeCadaJugadorDestruirAlInicio[0].SetActive(true);
            HijosPosicionesDeCadaJugadorDestruirAlInicio[1].SetActive(true);

            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[2]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[3]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[4]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[5]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[6]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[7]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[8]);
        }
        else if (CantidadDeJugadores == 3)
        {
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[2].transform);
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[3].transform);
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[4].transform);

            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[0]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[1]);

            HijosPosicionesDeCadaJugadorDestruirAlInicio[2].SetActive(true);
            HijosPosicionesDeCadaJugadorDestruirAlInicio[3].SetActive(true);
            HijosPosicionesDeCadaJugadorDestruirAlInicio[4].SetActive(true);

            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[5]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[6]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[7]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[8]);
        }
        else
        {
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[5].transform);
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[6].transform);
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[7].transform);
            HijoCadaPosicion.Add(HijosPosicionesDeCadaJugadorDestruirAlInicio[8].transform);

            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[0]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[1]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[2]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[3]);
            Destroy(HijosPosicionesDeCadaJugadorDestruirAlInicio[4]);

            HijosPosicionesDeCadaJugadorDestruirAlInicio[5].SetActive(true);
            HijosPosicionesDeCadaJugadorDestruirAlInicio[6].SetActive(true);
            HijosPosicionesDeCadaJugadorDestruirAlInicio[7].SetActive(true);
            HijosPosicionesDeCadaJugadorDestruirAlInicio[8].SetActive(true);
        }
    }

    /// <summary>
    /// The turn is assigned first because DejarDeParpadearLaFicha restores the color of the piece
    /// selected by Datos.TurnoDelJugador.
    /// </summary>
    public void Jugar(int IndiceDelJugador)
    {
        Datos.TurnoDelJugador = IndiceDelJugador;

        DejarDeParpadearLaFicha();//Parar xd

        print("El jugador " + Datos.TurnoDelJugador + " presiono el boton de Jugar");

        PapaDados.gameObject.SetActive(true);

        // The parent is zeroed before the local offsets are set, then moved onto the camera's
        // child for this player, so the camera is expected to have one child per player index.
        PapaDados.transform.position = Vector3.zero;


        if(CantidadDeDados == 1)
        {
            Dados[0].localPosition = HijoPosiciones1Dado;
        }
        else if(CantidadDeDados == 2)
        {
            Dados[0].localPosition = HijoPosiciones2Dados[0];
            Dados[1].localPosition = HijoPosiciones2Dados[1];
        }
        else if (CantidadDeDados == 3)
        {
            Dados[0].localPosition = HijoPosiciones3Dados[0];
            Dados[1].localPosition = HijoPosiciones3Dados[1];
            Dados[2].localPosition = HijoPosiciones3Dados[2];
        }
        else if( CantidadDeDados == 4)
        {
            Dados[0].localPosition = HijoPosiciones4Dados[0];
            Dados[1].localPosition = HijoPosiciones4Dados[1];
            Dados[2].localPosition = HijoPosiciones4Dados[2];
            Dados[3].localPosition = HijoPosiciones4Dados[3];
        }

        //Posocion de la camara de acuerdo al jugador que le toca
        PapaDados.transform.position = Camara.GetChild(Datos.TurnoDelJugador).position;

        GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].BotonJugarIA.gameObject.SetActive(false);

        // The throw force scales with the camera's distance from the origin: distance × 50, then ×
        // 1.25 for players 0-1 or × 1.5 for players 2-3. For example, a distance of 10 gives 500,
        // so 625 or 750.
        float numero = Vector3.Distance(Camara.position, Vector3.zero);
        numero = numero * 50f;
        for (int i = 0; i < CantidadDeDados; i++)
        {
            Dados[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            Dados[i].GetComponent<BoxCollider>().enabled = true;

            Dados[i].gameObject.SetActive(true);

            // Each die faces the origin before the force is applied along its forward axis, so the
            // throw aims at the board center. The random rotation comes after the force, so it
            // changes the tumble but not the direction.
            Dados[i].transform.LookAt(Vector3.zero);
            Dados[i].GetComponent<Rigidbody>().velocity = Vector3.zero;

            if (Datos.TurnoDelJugador < 2)
            {
                Dados[i].GetComponent<Rigidbody>().AddForce(Dados[i].transform.forward * (numero * 1.25f)); //soy 1 o 2
                print("1 o 2: " + (numero * 1.25f));
            }
            else
            {
                Dados[i].GetComponent<Rigidbody>().AddForce(Dados[i].transform.forward * (numero * 1.5f)); //soy 3 o 4
                print("3 o 4: " + (numero * 1.5f));
            }

            Dados[i].transform.rotation = Random.rotation;


            // The shown value is drawn here, 1 to 6 inclusive, not read from how the die lands.
            // The landing pose is later turned to RotDADOSNumeros[value].
            cmamut.ResultadoDeCadaDado[i] = Random.Range(1, 7);
           
            cmamut.DadosMoviendose[i] = true;
        }

        cmamut.gameObject.SetActive(true);

        // Polling starts after 1 s and repeats every 0.25 s. The 3.6 s call forces a stop if the
        // dice are still moving by then.
        InvokeRepeating("RevisarSiLosDadosYaNoSeEstanMoviento", 1f, 0.25f);
        Invoke("DarElResultadoDeLosDadosManualmente", 3.6f);
    }

    /// <summary>
    /// Returns at the first die still flagged as moving; the result is given only when every die's
    /// flag is false.
    /// </summary>
    private void RevisarSiLosDadosYaNoSeEstanMoviento()
    {
        bool SinResultado = true;
        for (int i = 0; i < CantidadDeDados; i++)
        {
            if (!cmamut.DadosMoviendose[i])
            {
                print("El dado " + i + " no se esta moviendo");
                SinResultado = false;
            }
            else
            {
                print("[Return] Todavia se esta moviendo 1 o mas dados");
                SinResultado = true;
                return;
            }
        }

        // SinResultado ends true only when the loop never ran, which happens with zero dice; then
        // nothing happens.
        if (SinResultado) { print("If"); }
        else
        {
            DarElResultadoDeLosDados();
        }
    }

    /// <summary>
    /// Forced stop: velocities are zeroed, bodies frozen and every moving flag cleared. The
    /// still-running poll then finds all dice stopped and calls DarElResultadoDeLosDados on its
    /// next tick, so both the timed and the natural stop end in the same place.
    /// </summary>
    private void DarElResultadoDeLosDadosManualmente()
    {
        print("RESULTADO MANUAL");

        for (int i = 0; i < CantidadDeDados; i++)
        {
            Dados[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
            Dados[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

            cmamut.DadosMoviendose[i] = false;
        }

        cmamut.gameObject.SetActive(false);
    }

    /// <summary>
    /// Cancels both the poll and the fallback so the result is processed once and the dice
    /// animation starts only once.
    /// </summary>
    private void DarElResultadoDeLosDados()
    {
        print("Resultado automatico");

        cmamut.gameObject.SetActive(false);

        CancelInvoke("RevisarSiLosDadosYaNoSeEstanMoviento");
        CancelInvoke("DarElResultadoDeLosDadosManualmente");

        StartCoroutine(AcercarLosDadosALaCamara());
    }

    /// <summary>
    /// After 0.5 s, each die's landed pose is copied as the flight start, and its body is frozen
    /// and its collider disabled so physics cannot disturb the interpolation. numero rises by 1.2
    /// per second, so the flight takes about 0.83 s, and each die turns toward the face of its
    /// chosen value.
    /// </summary>
    IEnumerator AcercarLosDadosALaCamara()
    {
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < CantidadDeDados; i++)
        {
            PosDadosAlFondoDeLaCamara[i].position = Dados[i].position;
            PosDadosAlFondoDeLaCamara[i].rotation = Dados[i].rotation;

            Dados[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
            Dados[i].GetComponent<BoxCollider>().enabled = false;
        }

        numero = 0;
        while (numero <= 1)
        {
            numero += Time.deltaTime * 1.2f;

            for (int i = 0; i < CantidadDeDados; i++)
            {
                Dados[i].position = Vector3.Lerp(PosDadosAlFondoDeLaCamara[i].position, PosDadosAlFrenteDeLaCamara[i].position, Mathf.Clamp(numero, 0, 1));

                Dados[i].rotation = Quaternion.Lerp(PosDadosAlFondoDeLaCamara[i].rotation, RotDADOSNumeros[cmamut.ResultadoDeCadaDado[i]].rotation, Mathf.Clamp(numero, 0, 1));
            }

            yield return null;
        }

        // Clamping inside the loop already puts the last frame at exactly 1; setting the field to
        // 1 leaves it at its end value.
        numero = 1;

        GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.SetActive(true);

        // The sum is rebuilt from scratch, for example dice showing 3 and 5 give 8. It is shown on
        // the player's label and saved in mode 3 before the marking is scheduled.
        ResultadoDeLaSumaDeTodosLosDados = 0;

        for (int i = 0; i < CantidadDeDados; i++)
        {
            ResultadoDeLaSumaDeTodosLosDados += cmamut.ResultadoDeCadaDado[i];
        }

        GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.transform.GetChild(0).GetComponent<Text>().text = TextoNumero + " " + ResultadoDeLaSumaDeTodosLosDados;

        GuardarAutomaticamente(3);


        //MarcarCasillas

        float TIEMPO = 1;
        if (CantidadDeDados == 1) { TIEMPO = 1; }
        else if (CantidadDeDados == 2) { TIEMPO = 1.5f; }
        else if (CantidadDeDados == 3) { TIEMPO = 2 ; }
        else { TIEMPO = 2.5f ; }

        Invoke("MarcarCasillas", TIEMPO);
    }

    public void EjecutarLaCorutinaParpadearLaFicha()
    {
        StartCoroutine(ParpadearLaFicha());
    }

    /// <summary>
    /// Ping-pongs the blend between 1 and 0 at 1.5 per second, about 0.67 s per sweep, until
    /// PuedoParpadear is cleared. It reads the current turn every frame, so it always tints the
    /// piece of whoever's turn it is.
    /// </summary>
    IEnumerator ParpadearLaFicha()
    {
        print("COROUTINA: PARPADEAR FICHA");

        NumeroParpadeante = 1;
        SumarORestar = false;
        PuedoParpadear = true;

        while (PuedoParpadear)
        {
            if (SumarORestar)
            {
                NumeroParpadeante += Time.deltaTime * 1.5f;
            }else {
                NumeroParpadeante -= Time.deltaTime * 1.5f;
            }

            if (NumeroParpadeante > 1)
            {
                NumeroParpadeante = 1;
                SumarORestar = false;
            }else if(NumeroParpadeante < 0){
                NumeroParpadeante = 0;
                SumarORestar = true;
            }

            for (int i = 0; i < FichasJugadores[Datos.TurnoDelJugador].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha.Length; i++)
            {
			    FichasJugadores[Datos.TurnoDelJugador].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha[i].GetComponent<Renderer>().material.color = Color.Lerp(Color.white, GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ColorDelJugador, NumeroParpadeante);
            }

            print("Parpadeando...");

            yield return null;
        }
    }

    /// <summary>
    /// Clearing the flag ends the blink loop when it next resumes, before it paints again, so the
    /// full color set here is the one that stays.
    /// </summary>
    public void DejarDeParpadearLaFicha()
    {
        PuedoParpadear = false;

        for (int i = 0; i < FichasJugadores[Datos.TurnoDelJugador].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha.Length; i++)
        {
            FichasJugadores[Datos.TurnoDelJugador].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha[i].GetComponent<Renderer>().material.color = GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ColorDelJugador;
        }

        print("Detuve la corutina: Parpadearcolor");
    }

    private void MarcarCasillas()
    {
        StartCoroutine(MarcarCasillasCorutina());
    }

    /// <summary>
    /// Example: a player on square 4 rolls 5, so MarcarInicio is 5 and MarcarFin is 10, squares 5
    /// to 9 light up, and the new square is 9. MarcarFin is clamped to the square count
    /// TamanioDeEsteTablero. On a 64-square board, a player on 60 who rolls 6 gets 67, which is
    /// clamped to 64 and counts as reaching the last square.
    /// </summary>
    IEnumerator MarcarCasillasCorutina()
    {
        print("Estoy marcando las casillas");


        //Desactivar cuadro del resultado de los dados
        for(int i = 0; i < CantidadDeDados; i++)
        {
            // The dice are hidden before marking starts; they stay visible from the flight until
            // this point.
            Dados[i].gameObject.SetActive(false);
        }
        //Primero marcar la casilla del camino en el que estoy y la anterior a la que estoy
        MarcarInicio = Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador + 1;
        MarcarFin = (MarcarInicio + ResultadoDeLaSumaDeTodosLosDados);
        MarcarFin = Mathf.Clamp(MarcarFin, 1, ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().TamanioDeEsteTablero);


        yield return new WaitForSeconds(0.75f);
        for (int i = MarcarInicio; i < MarcarFin; i++)
        {
            ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(i).GetComponent<Renderer>().material = CaminoMarcado;

            yield return new WaitForSeconds(0.3f);
        }

        print("Termine de marcar el camino");

        GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.SetActive(false);

        //Actualizar esta informacion
        Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador = MarcarFin - 1;
        POSICIONDELJUGADORSELECCIONADO = MarcarFin - 1;


        //Llegue a la estrella
        bool LlegueALaEstrella = MarcarFin == ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().TamanioDeEsteTablero;

        if (LlegueALaEstrella)
        {//Llegue a la estrella
            print("[V]Estrella: poner la ventana de gane a este jugador");

            yield return new WaitForSeconds(1f);

            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = new Vector3(0, 0, 0);
            FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().TamanioDeEsteTablero-1).position;

            yield return new WaitForSeconds(0.5f);

            for (int i = MarcarInicio; i < MarcarFin; i++)
            {
                ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(i).GetComponent<Renderer>().material = CaminoNormal;

                yield return new WaitForSeconds(0.3f);
            }

            yield return new WaitForSeconds(0.5f);

            MetodoGanadorOEmpate(true);
        }
        else
        {//No llegue a la estrella
            print("[X]Estrella->seguir");
            // Same value as POSICIONDELJUGADORSELECCIONADO; the gather obstacle (code 3) is
            // checked here before any occupancy check, so landing on it moves everyone and skips
            // the capture.
            int PosDelUltimoJugador = MarcarFin - 1;

            //Revisar si hay un obstaculo de tipo TODOS SE JUNTAN en la casilla en la que caigo si hay es mandar a los otros 3 jugadores al centro, hacer que miren hacia donde miran las casilla aleatoria y dejarlos en frente de cada jugador
            if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].Obstaculo == 3)
            {
                yield return new WaitForSeconds(0.5f);

                ObstaculoTodosSeJuntan(POSICIONDELJUGADORSELECCIONADO);
                yield return new WaitForSeconds(0.5f);

                //Desmarcar camino
                for (int i = MarcarInicio; i < MarcarFin; i++)
                {
                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(i).GetComponent<Renderer>().material = CaminoNormal;

                    yield return new WaitForSeconds(0.3f);
                }

                PASARALSIGUIENTETURNO();
            }
            else //Revisar si hay otro jugador en esa casilla si hay mandar a la casilla 0 a ese jugador
            {
                // Rebuilt on every move from Datos, so it reflects captures and swaps made earlier
                // in the game.
                PosicionesDeLosOtrosJugadores = new List<int>();
                for (int i = 0; i < CantidadDeJugadores; i++)
                {
                    if(Datos.TurnoDelJugador == i)
                    {
                        PosicionesDeLosOtrosJugadores.Add(-100);
                    }
                    else
                    {
                        PosicionesDeLosOtrosJugadores.Add(Datos.DatosDeCadaJugador[i].PosicionDelJugador);
                    }
                }

                //Revisar si el nuevo jugador quedo encima de otro jugador
                bool BoolHayOtroJugador = false;
                int IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima = 0;

                // Stops at the first other player found on the destination square; only that one
                // is sent back, even if more players share the square.
                for (int i = 0; i < CantidadDeJugadores; i++)
                {
                    if (PosicionesDeLosOtrosJugadores[i] == -100)
                    {//Si el jugador es igual al jugador que jugo, se salta
                        print("No revisar este men ya que es el mismo xd: " + i + " (-100)");
                    }
                    else if (POSICIONDELJUGADORSELECCIONADO == PosicionesDeLosOtrosJugadores[i])
                    {
                        BoolHayOtroJugador = true;
                        IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima = i;//Enviar a este jugador al inicio
                        print("El jugador numero " + i + "esta en la posicion de destino, mandar a este men al inicio xd");

                        break;//Ya encontro a un men en donde quiere ir el jugador que se esta moviendo
                    }
                }

                if (BoolHayOtroJugador)
                {//Mandar a ese jugador al inicio
                    yield return new WaitForSeconds(0.5f); //soy el jugador
                                                           //rotar soy el jugador hacia donde mira la flecha anaranjada si es que hay flecha anaranjada en mi posicion
                    if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].Obstaculo == 0)
                    {
                        print("[->]ROTAR hacia donde mira la flecha anarajada");
                        FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichasMirandoAlDestinoDeLaFlechaAnaranjada[
                            ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].FlechaAnaranjadaRotacion];
                    }
                    else
                    {
                        //YoRotacion
                        print("Rotar normal en direccion a donde mira la casilla");
                        FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[POSICIONDELJUGADORSELECCIONADO]];
                    }

                    print("[V]Otro jugador: Mandarlo al inicio");

                    FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;



                    // The mover hovers one unit above the square while the other piece is sent
                    // home, then is set down on the square itself.
                    FichasJugadores[Datos.TurnoDelJugador].position = new Vector3(FichasJugadores[Datos.TurnoDelJugador].position.x, FichasJugadores[Datos.TurnoDelJugador].position.y + 1, FichasJugadores[Datos.TurnoDelJugador].position.z);

                    yield return new WaitForSeconds(0.5f);

                    // The slot parent is moved back to square 0 before the captured piece copies
                    // its slot, because a gather obstacle may have left the slots on another
                    // square.
                    PadrePosicionesDeTodosLosJugadores.position = ObjPapaCuadrados.transform.GetChild(0).position;

                    FichasJugadores[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].position = HijoCadaPosicion[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].position;
                    FichasJugadores[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].eulerAngles = new Vector3(0, 0, 0);
                    Datos.DatosDeCadaJugador[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].PosicionDelJugador = 0;

                    yield return new WaitForSeconds(0.5f);
                    FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                }
                else
                {
                    print("Colocarme donde puse las casillas");
                    yield return new WaitForSeconds(0.5f);


                    //rotar soy el jugador hacia donde mira la flecha anaranjada si es que hay flecha anaranjada en mi posicion
                    if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].Obstaculo == 0)
                    {
                        print("[->]ROTAR hacia donde mira la flecha anarajada");
                        FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichasMirandoAlDestinoDeLaFlechaAnaranjada[
                            ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[PosDelUltimoJugador].FlechaAnaranjadaRotacion];
                    }else
                    {
                        //YoRotacion
                        print("Rotar normal en direccion a donde mira la casilla");
                        FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[POSICIONDELJUGADORSELECCIONADO]];
                    }



                    FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                }

                yield return new WaitForSeconds(0.5f);
                for (int i = MarcarInicio; i < MarcarFin; i++)
                {
                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(i).GetComponent<Renderer>().material = CaminoNormal;

                    yield return new WaitForSeconds(0.3f);
                }

                yield return new WaitForSeconds(0.5f);

                //Revisar si la casilla tiene un obstaculo
                tableroDatosQueseGuardarannn = ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>();
                // Any occupied square leads to obstacle handling with arrows not ignored; an empty
                // square ends the turn.
                if (tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].TableroOcupado)
                {
                    StartCoroutine(SeEncontroXObstaculo(false));
                }
                else
                {
                    print("[X]Obstaculo");

                    PASARALSIGUIENTETURNO();
                }
            }
        }
    }

    /// <summary>
    /// The probe is placed at the current square plus the offset for the arrow direction, which is
    /// clamped to 0-7, and a ray is cast 4 units down. A hit tagged Cuadrado supplies the target
    /// index by converting the square object's name to a number, so square objects are expected to
    /// be named by their index. A miss leaves the previous index.
    /// </summary>
    private void DescubrirAQuePosicionApuntaLaFlechaAnaranjada(int direccionDeLaFlecha)
    {
        direccionDeLaFlecha = Mathf.Clamp(direccionDeLaFlecha, 0, 7);

        ObjRaycast.position = ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).transform.position + Posiciones[direccionDeLaFlecha];

        Ray rayo = new Ray(ObjRaycast.position, Vector3.down);
        RaycastHit hit;
        if (Physics.Raycast(rayo, out hit, 4)) {
            if (hit.transform.tag == "Cuadrado")
            {
                IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada = System.Convert.ToInt16(hit.transform.name);
            }
        }
    }

    /// <summary>
    /// Si el la posicion de destino es una fecha anaranjada, use este metodo
    /// </summary>
    IEnumerator SeEncontroXObstaculo(bool IgnorarObstaculoFlechaAnaranjada)
    {
        if(tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 0)
        {
            //Flecha anaranjada
            if (IgnorarObstaculoFlechaAnaranjada)
            {
                print("Ignorar el obstaculo: FLECHA ANARANJADA!!!!!");

                yield return new WaitForSeconds(0.5f);
                PASARALSIGUIENTETURNO();
            }
            else
            {
                print("[0]Obstaculo: Flecha anaranjada (->)");

                // The arrow's stored direction decides which neighbor is probed; the target square
                // is highlighted before the piece moves there.
                DescubrirAQuePosicionApuntaLaFlechaAnaranjada(tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].FlechaAnaranjadaRotacion);
                yield return new WaitForSeconds(0.5f);

                ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada).GetComponent<Renderer>().material = CaminoMarcado;

                yield return new WaitForSeconds(0.5f);


                //Revisar si hay un obstaculo de tipo TODOS SE JUNTAN en la casilla en la que caigo si hay es mandar a los otros 3 jugadores al centro, hacer que miren hacia donde miran las casilla aleatoria y dejarlos en frente de cada jugador
                if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada].Obstaculo == 3)
                {
                    ObstaculoTodosSeJuntan(IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada);
                    yield return new WaitForSeconds(0.5f);

                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada).GetComponent<Renderer>().material = CaminoNormal;

                    yield return new WaitForSeconds(0.5f);

                    PASARALSIGUIENTETURNO();
                }
                else {
                    // The arrow target becomes the player's square in both Datos and
                    // POSICIONDELJUGADORSELECCIONADO, and the occupancy check below runs against
                    // that square.
                    Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador = IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada;
                    POSICIONDELJUGADORSELECCIONADO = IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada;


                    PosicionesDeLosOtrosJugadores = new List<int>();
                    for (int i = 0; i < CantidadDeJugadores; i++)
                    {
                        if (Datos.TurnoDelJugador == i)
                        {
                            PosicionesDeLosOtrosJugadores.Add(-100);
                        }
                        else
                        {
                            PosicionesDeLosOtrosJugadores.Add(Datos.DatosDeCadaJugador[i].PosicionDelJugador);
                        }
                    }

                    //Revisar si el nuevo jugador quedo encima de otro jugador
                    bool BoolHayOtroJugador = false;
                    int IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima = 0;

                    for (int i = 0; i < CantidadDeJugadores; i++)
                    {
                        if (PosicionesDeLosOtrosJugadores[i] == -100) { continue; }//Si el jugador es igual al jugador que jugo, se salta

                        if (POSICIONDELJUGADORSELECCIONADO == PosicionesDeLosOtrosJugadores[i])
                        {
                            BoolHayOtroJugador = true;
                            IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima = i;//Enviar a este jugador al inicio
                            break;//Ya encontro a un men en donde quiere ir el jugador que se esta moviendo
                        }
                    }

                    if (BoolHayOtroJugador)
                    {//Mandar a ese jugador al inicio
                        print("[Flecha anranjada] Hay otro jugador, mandarlo al inicio");

                        yield return new WaitForSeconds(0.5f);
                        FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[POSICIONDELJUGADORSELECCIONADO]];
                        FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                        FichasJugadores[Datos.TurnoDelJugador].position = new Vector3(FichasJugadores[Datos.TurnoDelJugador].position.x, FichasJugadores[Datos.TurnoDelJugador].position.y + 1, FichasJugadores[Datos.TurnoDelJugador].position.z);

                        yield return new WaitForSeconds(0.5f);

                        PadrePosicionesDeTodosLosJugadores.position = ObjPapaCuadrados.transform.GetChild(0).position;

                        FichasJugadores[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].position = HijoCadaPosicion[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].position;
                        FichasJugadores[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].eulerAngles = new Vector3(0, 0, 0);
                        Datos.DatosDeCadaJugador[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].PosicionDelJugador = 0;

                        yield return new WaitForSeconds(0.5f);
                        FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                    }
                    else
                    {
                        print("[Flecha anranjada] NO hay otro jugador");

                        yield return new WaitForSeconds(0.5f);

                        FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[POSICIONDELJUGADORSELECCIONADO]];
                        FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                    }

                    yield return new WaitForSeconds(0.5f);

                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada).GetComponent<Renderer>().material = CaminoNormal;

                    yield return new WaitForSeconds(0.5f);

                    //Revisar si de nuevo estoy apuntando a una flecha anaranjada
                    //Revisar si la casilla tiene un obstaculo
                    if (tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].TableroOcupado)
                    {
                        // Passing true stops a chain of arrows after one hop, while the other
                        // obstacle types on the target still apply.
                        StartCoroutine(SeEncontroXObstaculo(true));
                    }
                    else
                    {
                        print("[X]Obstaculo");

                        PASARALSIGUIENTETURNO();
                    }
                }
            }
        }
        else if(tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 1)
        {
            yield return new WaitForSeconds(0.5f);
            //Stop
            print("[1]Obstaculo: Stop");

            // The penalty is only flagged here. The next time the turn reaches this player,
            // PasarAlSiguienteTurnoCorutina clears it and skips them.
            GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.SetActive(true);
            GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.transform.GetChild(0).GetComponent<Text>().text = "Stop";
            Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].CastigoStop = true;

            yield return new WaitForSeconds(0.5f);
            PASARALSIGUIENTETURNO();
        }
        else if (tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 2)
        {//Cambiar de posicion
            print("[2]Obstaculo: Cambiar de posicion");

            // With two players the only possible victim is the other player, so the swap starts
            // without asking.
            if(CantidadDeJugadores == 2)
            {
                print("Cambiar de posicion el jugador 1 con el jugador 2 automaticamente");

                int NumeroJugador = 0;
                if(Datos.TurnoDelJugador == 0) { NumeroJugador = 1; }
                else { NumeroJugador = 0; }

                MetodoCambiarDePosicion(NumeroJugador);
            }
            else
            {
                PosiblesVictimas = new List<int>();

                for (int i = 0; i < CantidadDeJugadores; i++)
                {
                    if(Datos.TurnoDelJugador == i)
                    {
                        continue;
                    }

                    PosiblesVictimas.Add(i);
                }

                // For a human this branch only opens the choice window, with BotonFalsoYo covering
                // the player's own button and the other players' buttons shown. The coroutine ends
                // here, and the swap begins when MetodoCambiarDePosicion or
                // MetodoCambiarDePosicionALEATORIO is called.
                if (GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].Humano)
                {//Humano
                    print("Humano, cambiar manualmente");

                    ObjVentanaObstaculoCambiarDePosicion.SetActive(true);

                    BotonFalsoYo.GetComponent<RectTransform>().position = BotonesCambiar[Datos.TurnoDelJugador].GetComponent<RectTransform>().position;

                    for (int i = 0; i < CantidadDeJugadores; i++)
                    {
                        BotonesCambiar[i].SetActive(false);

                        if (Datos.TurnoDelJugador == i) { continue; }

                        BotonesCambiar[i].SetActive(true);
                    }
                }
                else
                {//IA
                    print("IA, cambiar automaticamente");

                    // The AI picks the victim furthest along the board. The >= comparison means a
                    // tie goes to the later index, and a victim is always chosen even when
                    // everyone is on square 0. For example, squares {1:10, 2:10, 3:4} pick player
                    // 2.
                    int CasillaMasCercaAlDestinoTemproal = 0;
                    int IndiceDelJugadorConLaPosMasCercana = 0;

                    for (int i = 0; i < PosiblesVictimas.Count; i++)
                    {
                        if(Datos.DatosDeCadaJugador[PosiblesVictimas[i]].PosicionDelJugador >= CasillaMasCercaAlDestinoTemproal)
                        {
                            CasillaMasCercaAlDestinoTemproal = Datos.DatosDeCadaJugador[PosiblesVictimas[i]].PosicionDelJugador;
                            IndiceDelJugadorConLaPosMasCercana = PosiblesVictimas[i];
                        }
                    }

                    print("El jugador <" + IndiceDelJugadorConLaPosMasCercana + "> esta mas cerca a la estrella en la casilla: " + CasillaMasCercaAlDestinoTemproal);

                    MetodoCambiarDePosicion(IndiceDelJugadorConLaPosMasCercana);
                }
            }
        }
        else if (tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 4)
        {
            yield return new WaitForSeconds(0.5f);

            //Mandar a ese jugador al inicio
            print("[4]Obstaculo: Volver al inicio");

            // The slot parent is moved to square 0 before the piece copies its slot, as in the
            // capture case.
            PadrePosicionesDeTodosLosJugadores.position = ObjPapaCuadrados.transform.GetChild(0).position;

            FichasJugadores[Datos.TurnoDelJugador].position = HijoCadaPosicion[Datos.TurnoDelJugador].position;
            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = new Vector3(0, 0, 0);
            Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador = 0;

            yield return new WaitForSeconds(0.5f);
            PASARALSIGUIENTETURNO();
        }
        else if (tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 5)
        {
            print("[5]Obstaculo: Posicion aleatoria");


            // The counter starts at 1 and allows jumps while it is below 4, so a turn performs at
            // most three random jumps.
            if(LimiteDe3VecesPorTurnoElObstaculoDePosicionAleatoria < 4)
            {
                print("IFIFIF");

                PosicionesAleatoriasDelObstaculoPOSICIONALEATORIA = new List<int>();
                PosicionesAleatoriasDelObstaculoPOSICIONALEATORIA.Add(POSICIONDELJUGADORSELECCIONADO);

                // Flashes as many squares as the board's side length, for example 8 on an 8x8
                // board. Each pick falls between 1 and TamanioDeEsteTablero-2, since the int upper
                // bound is exclusive, so neither the start nor the last square is chosen. The list
                // keeps picks distinct from the current square and from each other, and the final
                // pick becomes the destination.
                for (int i = 0; i < ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada; i++)
                {
                    //Hacer bucar nueva, hasta que sea diferente a la que ya estes antes
                    NuevaPosicionAleatoriaxDDD = Random.Range(1, ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().TamanioDeEsteTablero - 1);
                    while (PosicionesAleatoriasDelObstaculoPOSICIONALEATORIA.Contains(NuevaPosicionAleatoriaxDDD))
                    {
                        NuevaPosicionAleatoriaxDDD = Random.Range(1, ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().TamanioDeEsteTablero - 1);
                    }
                    PosicionesAleatoriasDelObstaculoPOSICIONALEATORIA.Add(NuevaPosicionAleatoriaxDDD);



                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(NuevaPosicionAleatoriaxDDD).GetComponent<Renderer>().material = CaminoMarcado;

                    yield return new WaitForSeconds(0.3f);

                    //Desmarcar
                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(NuevaPosicionAleatoriaxDDD).GetComponent<Renderer>().material = CaminoNormal;
                }

                //Para dejar la casilla aleatoria marcada
                ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(NuevaPosicionAleatoriaxDDD).GetComponent<Renderer>().material = CaminoMarcado;
                print("[V] se termino de marcar y desmarcar los caminos xd");

                Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador = NuevaPosicionAleatoriaxDDD;
                POSICIONDELJUGADORSELECCIONADO = NuevaPosicionAleatoriaxDDD;



                yield return new WaitForSeconds(0.5f);

                //Revisar si la casilla aleatoria tiene un obstaculo de todos se juntan

                //Revisar si hay un obstaculo de tipo TODOS SE JUNTAN en la casilla en la que caigo si hay es mandar a los otros 3 jugadores al centro, hacer que miren hacia donde miran las casilla aleatoria y dejarlos en frente de cada jugador
                if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 3)
                {
                    ObstaculoTodosSeJuntan(POSICIONDELJUGADORSELECCIONADO);
                    yield return new WaitForSeconds(0.5f);

                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).GetComponent<Renderer>().material = CaminoNormal;

                    yield return new WaitForSeconds(0.5f);

                    PASARALSIGUIENTETURNO();
                }
                else
                {
                    //Revisar si hay otro jugador en esa casilla si hay mandar a la casilla 0 a ese jugador
                    PosicionesDeLosOtrosJugadores = new List<int>();
                    for (int i = 0; i < CantidadDeJugadores; i++)
                    {
                        if (Datos.TurnoDelJugador == i)
                        {
                            PosicionesDeLosOtrosJugadores.Add(-100);
                        }
                        else
                        {
                            PosicionesDeLosOtrosJugadores.Add(Datos.DatosDeCadaJugador[i].PosicionDelJugador);
                        }
                    }

                    //Revisar si el nuevo jugador quedo encima de otro jugador
                    bool BoolHayOtroJugador = false;
                    int IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima = 0;

                    for (int i = 0; i < CantidadDeJugadores; i++)
                    {
                        if (PosicionesDeLosOtrosJugadores[i] == -100)
                        {
                            continue;
                        }//Si el jugador es igual al jugador que jugo, se salta

                        if (POSICIONDELJUGADORSELECCIONADO == PosicionesDeLosOtrosJugadores[i])
                        {
                            BoolHayOtroJugador = true;
                            IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima = i;//Enviar a este jugador al inicio
                            break;//Ya encontro a un men en donde quiere ir el jugador que se esta moviendo
                        }
                    }

                    if (BoolHayOtroJugador)
                    {//Mandar a ese jugador al inicio
                        print("[POSICION ALEATORIA] Hay otro jugador, mandarlo al inicio");
                        yield return new WaitForSeconds(0.5f);

                        if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 0)
                        {
                            print("[->]ROTAR hacia donde mira la flecha anarajada");

                            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichasMirandoAlDestinoDeLaFlechaAnaranjada[
                                ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].FlechaAnaranjadaRotacion];
                        }
                        else
                        {
                            //YoRotacion
                            print("Rotar normal en direccion a donde mira la casilla");
                            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[POSICIONDELJUGADORSELECCIONADO]];
                        }

                        FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                        FichasJugadores[Datos.TurnoDelJugador].position = new Vector3(FichasJugadores[Datos.TurnoDelJugador].position.x, FichasJugadores[Datos.TurnoDelJugador].position.y + 1, FichasJugadores[Datos.TurnoDelJugador].position.z);

                        yield return new WaitForSeconds(0.5f);

                        PadrePosicionesDeTodosLosJugadores.position = ObjPapaCuadrados.transform.GetChild(0).position;

                        FichasJugadores[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].position = HijoCadaPosicion[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].position;
                        FichasJugadores[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].eulerAngles = new Vector3(0, 0, 0);
                        Datos.DatosDeCadaJugador[IndiceIntrusoQueSeIraAlInicioPorqueEstoyEnSuEncima].PosicionDelJugador = 0;

                        yield return new WaitForSeconds(0.5f);
                        FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                    }
                    else
                    {
                        print("[POSICION ALEATORIA] NO hay otro jugador");

                        yield return new WaitForSeconds(0.5f);

                        //Rotar normal
                        if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].Obstaculo == 0)
                        {
                            print("[->]ROTAR hacia donde mira la flecha anarajada");

                            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichasMirandoAlDestinoDeLaFlechaAnaranjada[
                                ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].FlechaAnaranjadaRotacion];
                        }
                        else
                        {
                            //YoRotacion
                            print("Rotar normal en direccion a donde mira la casilla");
                            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[POSICIONDELJUGADORSELECCIONADO]];
                        }

                        FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(POSICIONDELJUGADORSELECCIONADO).position;
                    }

                    yield return new WaitForSeconds(0.5f);

                    ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(NuevaPosicionAleatoriaxDDD).GetComponent<Renderer>().material = CaminoNormal;

                    yield return new WaitForSeconds(0.5f);

                    //Revisar si la casilla tiene un obstaculo
                    if (tableroDatosQueseGuardarannn.Datos.DatosTablero[POSICIONDELJUGADORSELECCIONADO].TableroOcupado)
                    {
                        // The counter grows only when the jump leads into another obstacle, so a
                        // chain of random squares stops after the third jump.
                        LimiteDe3VecesPorTurnoElObstaculoDePosicionAleatoria++;

                        StartCoroutine(SeEncontroXObstaculo(false));
                    }
                    else
                    {
                        print("[X]Obstaculo");

                        PASARALSIGUIENTETURNO();
                    }
                }
            }
            else
            {
                //Mandar mensaje
                GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast1);

                yield return new WaitForSeconds(0.5f);
                PASARALSIGUIENTETURNO();
            }
        }
    }

    /// <summary>
    /// The slot parent is moved to the square and rotated to face its direction, so each piece
    /// copies a slot lined up on that square. Every player's square becomes the same index. The
    /// parent's rotation is reset afterwards so later moves to square 0 use unrotated slots.
    /// </summary>
    private void ObstaculoTodosSeJuntan(int TodosSeJuntaranAEstaPosicion)
    {
        print("[Todos se juntan] Todos se juntaran en la posicion: " + TodosSeJuntaranAEstaPosicion);

        PadrePosicionesDeTodosLosJugadores.position = ObjPapaCuadrados.transform.GetChild(TodosSeJuntaranAEstaPosicion).position;
        PadrePosicionesDeTodosLosJugadores.eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[TodosSeJuntaranAEstaPosicion]];

        for (int i = 0; i < CantidadDeJugadores; i++)
        {
            FichasJugadores[i].position = HijoCadaPosicion[i].position;
            FichasJugadores[i].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[TodosSeJuntaranAEstaPosicion]];

            Datos.DatosDeCadaJugador[i].PosicionDelJugador = TodosSeJuntaranAEstaPosicion;
        }

        PadrePosicionesDeTodosLosJugadores.eulerAngles = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// modo true shows the current player as winner, with name and color; false shows the draw
    /// texts. Child 4, the save-board button, appears only in random mode, and the panel height
    /// grows from 145 to 177.5 to fit it. The board size saved in Datos is passed on and written
    /// into the button label.
    /// </summary>
    private void MetodoGanadorOEmpate(bool modo)
    {
        GetComponent<Azcios>().FinalizoElJuego();

        VentanaGanadorEmpate.SetActive(true);
        if (modo)
        {
            Panel.transform.GetChild(0).gameObject.SetActive(true);
            Panel.transform.GetChild(0).GetComponent<Text>().color = GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ColorDelJugador;

            Panel.transform.GetChild(1).gameObject.SetActive(true);
            Panel.transform.GetChild(1).GetComponent<Text>().text = GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].NombreDelJugador;

            Panel.transform.GetChild(2).gameObject.SetActive(false);
            Panel.transform.GetChild(3).gameObject.SetActive(false);
            print("GANADOR!");
        }
        else
        {
            Panel.transform.GetChild(0).gameObject.SetActive(false);
            Panel.transform.GetChild(1).gameObject.SetActive(false);
            Panel.transform.GetChild(2).gameObject.SetActive(true);
            Panel.transform.GetChild(3).gameObject.SetActive(true);
            print("EMPATE");
        }

        //Modo de juego aleatorio: guardar tablero
        if (GetComponent<ManagerDelTablero>().ModoAleatorio)
        {
            print("Mostrar boton: Guardar tablero");

            Panel.transform.GetChild(4).gameObject.SetActive(true);
            Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(230, 177.5f);
            GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().Cargar();
            GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TAMANIODELTABLEROALEATORIO = Datos.TamanioDelTableroGeneradoAleatoriamente;
            Panel.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoTextGuardarTablero + " (" + Datos.TamanioDelTableroGeneradoAleatoriamente+"x"+ Datos.TamanioDelTableroGeneradoAleatoriamente + ")";
        }
        else
        {
            print("NONONO mostrar boton: Guardar tablero");

            Panel.transform.GetChild(4).gameObject.SetActive(false);
            Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(230, 145);
        }

        // The pause and restart component is told the match ended; whether it then blocks anything
        // depends on that component.
        GetComponent<VentanasPausaYReiniciar>().TerminoElJuegoOEmpate = true;
    }

    private void Awake()
    {
    }

    /// <summary>
    /// Chooses a victim uniformly from PosiblesVictimas, which the swap obstacle fills before the
    /// window opens.
    /// </summary>
    public void MetodoCambiarDePosicionALEATORIO()
    {
        int IndiceVictimaTemporalALEATORIO = Random.Range(0, PosiblesVictimas.Count);

        print("[Cambiar de posicion] - Aleatorio: Resultado victima -> " + PosiblesVictimas[IndiceVictimaTemporalALEATORIO]);

        MetodoCambiarDePosicion(PosiblesVictimas[IndiceVictimaTemporalALEATORIO]);
    }

    public void MetodoCambiarDePosicion(int IndiceVictima)
    {
        ObjVentanaObstaculoCambiarDePosicion.SetActive(false);
        StartCoroutine(CambiarDePosicionCorutina(IndiceVictima));
    }

    /// <summary>
    /// Both squares are captured first, so the final swap uses the positions from before the
    /// animation; for example, mover on 12 and victim on 30 end with the mover on 30 and the victim
    /// on 12. During the animation Datos is unchanged, so the victim's piece is placed on the
    /// mover's old square. Datos is rewritten only at the end.
    /// </summary>
    IEnumerator CambiarDePosicionCorutina(int IndiceVictima)
    {
        int CasillaJugadorActual = Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador;
        int CasillaJugadorVictima = Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador;

        yield return new WaitForSeconds(0.5f);

        IndiceVictima = Mathf.Clamp(IndiceVictima, 0, 3);
        print("El jugador con el indice <" + Datos.TurnoDelJugador + "> cambiara de posicion con la victima <" + IndiceVictima + ">");

        ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador).GetComponent<Renderer>().material = CaminoMarcado;//Esto marca la casilla 0 del jugador atacante

        if (Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador != 0)
        {
            ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador).GetComponent<Renderer>().material = CaminoMarcado;//Esto marca la casilla 0 de la victima
        }

        yield return new WaitForSeconds(0.5f);
        FichasJugadores[Datos.TurnoDelJugador].position = new Vector3(FichasJugadores[Datos.TurnoDelJugador].position.x, FichasJugadores[Datos.TurnoDelJugador].position.y + 1, FichasJugadores[Datos.TurnoDelJugador].position.z);
        FichasJugadores[IndiceVictima].position = new Vector3(FichasJugadores[IndiceVictima].position.x, FichasJugadores[IndiceVictima].position.y + 1, FichasJugadores[IndiceVictima].position.z);

        yield return new WaitForSeconds(0.5f);
        // When the victim's square is a gather square or square 0, several pieces can share it, so
        // the mover is placed in its own slot around that square instead of on the square's
        // center.
        if (ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador].TableroOcupado && ObjPrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador].Obstaculo == 3 || Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador == 0)
        {
            //Todos se juntan

            print("JugadorVictima: Esta en la posicion de todos se juntan o en el inicio");

            PadrePosicionesDeTodosLosJugadores.position = ObjPapaCuadrados.transform.GetChild( Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador).position;//Se reacomodan todos los jugadores en la posicion de donde cayo la victima
            PadrePosicionesDeTodosLosJugadores.eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador]];//Rotar
            FichasJugadores[Datos.TurnoDelJugador].position = HijoCadaPosicion[Datos.TurnoDelJugador].position;
            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador]];
            PadrePosicionesDeTodosLosJugadores.eulerAngles = new Vector3(0, 0, 0);
        }
        else
        {//No esta en la posicion de todos se juntan
            print("JugadorVictima: NO ESTA en la posicion de todos se juntan");
            FichasJugadores[Datos.TurnoDelJugador].position = ObjPapaCuadrados.transform.GetChild(Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador).position;
            FichasJugadores[Datos.TurnoDelJugador].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador]];

        }

        yield return new WaitForSeconds(0.5f);
        FichasJugadores[IndiceVictima].position = ObjPapaCuadrados.transform.GetChild(Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador).position;
        FichasJugadores[IndiceVictima].eulerAngles = RotacionesDeLasFichas[ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador]];


        yield return new WaitForSeconds(0.5f);

        ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador).GetComponent<Renderer>().material = CaminoNormal;//Esto desmarca la casilla 0 del jugador atacante
        ObjPrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador).GetComponent<Renderer>().material = CaminoNormal;//Esto desmarca la casilla 0 de la victima

        yield return new WaitForSeconds(0.5f);

        // Positions in Datos are swapped only after all visual moves, because the steps above read
        // both players' old squares from Datos.
        Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].PosicionDelJugador = CasillaJugadorVictima;//Setear nueva casilla
        Datos.DatosDeCadaJugador[IndiceVictima].PosicionDelJugador = CasillaJugadorActual;//Setear nueva casilla

        PASARALSIGUIENTETURNO();
    }

    /// <summary>
    /// Sets the per-turn counters to their starting values before the first turn.
    /// </summary>
    void Start()
    {
        Input.multiTouchEnabled = true;
        IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada = 1;

        LimiteDe3VecesPorTurnoElObstaculoDePosicionAleatoria = 1;
    }

    /// <summary>
    /// Pasa al siguiente turno
    /// </summary>
    public void PASARALSIGUIENTETURNO()
    {//Pasar al siguiente jugador
        IndiceCasillaHaciaDondeApuntaLaFlechaAnaranjada = 1;

        LimiteDe3VecesPorTurnoElObstaculoDePosicionAleatoria = 1;

        StartCoroutine(PasarAlSiguienteTurnoCorutina());
    }

    /// <summary>
    /// The turn index wraps to 0 after the last player. A player with a stop penalty loses this
    /// turn: the flag is cleared and the next player is tried. For example, with 3 players and
    /// player 1 stopped, the turn goes 0 to 1 and then on to 2. If every player is stopped at once,
    /// the match ends in a draw.
    /// </summary>
    IEnumerator PasarAlSiguienteTurnoCorutina()
    {
        Datos.TurnoDelJugador++;
        if (Datos.TurnoDelJugador >= CantidadDeJugadores)
        {
            Datos.TurnoDelJugador = 0;
        }

        print("METODO - PASARALSIGUIENTETURNO: Ahora es el turno del jugador numero " + Datos.TurnoDelJugador);

        if (Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].CastigoStop)
        {
            bool TodosLosJugadoresTienenStop = true;

            for (int i = 0; i < CantidadDeJugadores; i++)
            {
                if (!Datos.DatosDeCadaJugador[i].CastigoStop)
                {
                    TodosLosJugadoresTienenStop = false;
                }
            }

            if (TodosLosJugadoresTienenStop)
            {//Nadie puede jugar

                print("EMPATE -> pasaralsiguienteturno");

                MetodoGanadorOEmpate(false);
            }
            else
            {
                print("Este jugador " + Datos.TurnoDelJugador + ", quitar el stop y pasar al siguiente turno");

                yield return new WaitForSeconds(0.75f);

                Datos.DatosDeCadaJugador[Datos.TurnoDelJugador].CastigoStop = false;
                GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].ObjNumeroStop.SetActive(false);

                yield return new WaitForSeconds(0.75f);

                PASARALSIGUIENTETURNO();
            }
        }
        else
        {//Este jugador si puede jugar
            // A playable turn shows that player's play button and starts the blink. AI players
            // then roll on their own after a delay.
            GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].BotonJugarIA.gameObject.SetActive(true);

            EjecutarLaCorutinaParpadearLaFicha();

            if (!GetComponent<CargarJugadores>().Jugadores[Datos.TurnoDelJugador].Humano)
            {//Jugada aleatoris
                JugarIADeManeraAutomatica();
            }
        }

        // Saved in mode 2, so a resume hands the turn back to this player through
        // ModoDeGuardado2Ejecutar.
        GuardarAutomaticamente(2);
    }

    public void JugarIADeManeraAutomatica()
    {
        // The AI waits a random 1 to 5 seconds (a float range) before rolling, then rolls through
        // the same Jugar path as a human.
        float TiempoAleatorioEnElQueLaIAjugara = Random.Range(1f, 5f);

        print("[IA] LA IA(Ingeligencia artificial) aleatoriamente en " + TiempoAleatorioEnElQueLaIAjugara + " segundos...");
        Invoke("JugarIA", TiempoAleatorioEnElQueLaIAjugara);
    }

    private void JugarIA()
    {
        Jugar(Datos.TurnoDelJugador);
    }
}


/// <summary>
/// Saved-match record turned to and from JSON by JsonUtility in Guardar and Cargar; only its public
/// fields are stored.
/// </summary>
[System.Serializable]
public class PartidaGuardada
{
    [Range(0, 3)]
    public int TurnoDelJugador;

    [Header("Datos de todos los jugadores (2-4)")]
    public List<JugadorGuardado> DatosDeCadaJugador;
    [Header("Datos de todos los dados (1-4)")]
    public List<DadoGuardado> DatosDeCadaDado;
    [Header("Solo para la Camara")]
    public float CamaraPosX;
    [Header("Solo para la Camara")]
    public float CamaraPosY;
    [Header("Solo para la Camara")]
    public float CamaraPosZ;

    public float CamaraRotX;
    public float CamaraRotY;
    public float CamaraRotZ;

    /// <summary>
    /// 1 reopens the who-goes-first window on resume, 2 replays the turn handoff, and 3 restores
    /// the dice and replays the marking.
    /// </summary>
    public int MODODEGUARDADO = 1;

    public int ResultadoDeLaSumaDeTodosLosDados = 1;
    [Header("SOLO: Si guardare un tablero que se genero aleatoriamente")]
    public int TamanioDelTableroGeneradoAleatoriamente = 3;
}
[System.Serializable]
public class JugadorGuardado
{
    /// <summary>
    /// Index of the square the player stands on; 0 is the start square.
    /// </summary>
    [Range(0, 99)]
    public int PosicionDelJugador;
    /// <summary>
    /// Set by the stop obstacle and cleared when the player's skipped turn comes round.
    /// </summary>
    public bool CastigoStop;

    public float PosicionDeEstaFichaX;
    public float PosicionDeEstaFichaY;
    public float PosicionDeEstaFichaZ;
    public float RotacionDeEstaFichaX;
    public float RotacionDeEstaFichaY;
    public float RotacionDeEstaFichaZ;
}
[System.Serializable]
public class DadoGuardado
{
    public float PosicionDeEsteDadoX;
    public float PosicionDeEsteDadoY;
    public float PosicionDeEsteDadoZ;
    public float RotacionDeEsteDadoX;
    public float RotacionDeEsteDadoY;
    public float RotacionDeEsteDadoZ;
}
