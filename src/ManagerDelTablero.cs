/*
 * At scene start, picks the board and either resumes a saved match or sets up a new one, then
 * hands the resulting board instance to the other components on the same GameObject. The
 * random-mode flag comes from PlayerPrefs. On resume, ManagerJuego loads the saved data and
 * restores the pieces and camera itself. On a new match, the board is generated or loaded, the
 * camera is placed from per-size tables, and ManagerJuego.ModoNuevaPartida runs. Each path
 * instantiates PrefabTableros[size], lets TableroActualizarTablero refresh it and activates it
 * before the shared references at the end of Start are set.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ManagerDelTablero : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with the stored PlayerPrefs value when its key exists, so the Inspector
    /// value only acts as the fallback.
    /// </summary>
    public bool ModoAleatorio = false; //Si es false = predeterminado, si es true = Aleatorio

    public Transform Camara;

    /// <summary>
    /// In random mode the size is read from PlayerPrefs in Start. The value 2 asks Start to pick a
    /// size at random from 3 to 10, because Random.Range with ints excludes its upper bound of 11.
    /// </summary>
    [Header("Aleatorio = true")]
    [Range(2, 10)]
    public int TamanioDelTableroAleatorio = 8;

    /// <summary>
    /// Side length and file name of a board saved under Tableros/Creados; both are overwritten from
    /// PlayerPrefs before use. For example, size 8 with the name Predeterminado loads
    /// persistentDataPath/Tableros/Creados/8x8/Predeterminado.d.
    /// </summary>
    [Header("Aleatorio = false")]
    [Range(3, 10)]
    public int TableroTamanio = 8;
    public string RutaDelTablero = "Predeterminado";



    /// <summary>
    /// Camera poses are indexed directly by board side length, so the 11 slots cover indices 0 to
    /// 10.
    /// </summary>
    [Header("Rotacion de la camara para 2 jugadores")]
    public Vector3[] PosicionCamara2Jugadores = new Vector3[11];
    public Vector3[] RotacionCamara2Jugadores = new Vector3[11];
    /// <summary>
    /// Any player count other than 2 uses this table, so three and four players share the same
    /// poses.
    /// </summary>
    [Header("Rotacion de la camara para 3-4 jugadores")]
    public Vector3[] PosicionCamara3o4Jugadores = new Vector3[11];
    public Vector3[] RotacionCamara3o4Jugadores = new Vector3[11];



    void Start()
    {
        ModoAleatorio = GetBool("ModoAleatorioasd123", ModoAleatorio);


        // A match is resumed when this folder exists and its saved match loads; the folder is
        // created when a new random board is saved, so a random match started once is resumed on
        // the next run. A saved match that can't be read starts a new match.
        if (Directory.Exists(Application.persistentDataPath + "/Partida guardada") && GetComponent<ManagerJuego>().CargarAutomaticamente())
        {
            // Tam is the side length stored with the save. It picks the prefab in the random
            // branch and is handed to GUARDARTABLEROGENERADOALEATORIAMENTE in both modes.
            int Tam = GetComponent<ManagerJuego>().Datos.TamanioDelTableroGeneradoAleatoriamente;
            print("[V]Partida guardada: Cargando la partida que guarde...");
            if (ModoAleatorio)
            {
                print("[V]ModoAleatorio, cargando tablero dela ruta: " + Application.persistentDataPath + "/Partida guardada/TableroGeneradoAleatoriamente.d");
                // The prefab for the saved size is instantiated, its cell data is replaced by the
                // random board written when the match began, and only then does Actualizar refresh
                // it. No camera pose is set here because CargarAutomaticamente has already
                // restored the saved camera.
                GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[Tam]);
                GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(Application.persistentDataPath + "/Partida guardada/TableroGeneradoAleatoriamente.d");
                GetComponent<TableroActualizarTablero>().Actualizar();
                GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);
            }
            else
            {
                print("[X]ModoAleatorio: Cargando el tablero seleccionado");

                // In fixed mode a resumed match rebuilds the board from the selection still stored
                // in PlayerPrefs, not from a copy inside the save folder.
                TableroTamanio = PlayerPrefs.GetInt("DatosDatosIndiceTamanio", TableroTamanio);
                RutaDelTablero = PlayerPrefs.GetString("DatosDatosTableroSeleccionado", RutaDelTablero);
                GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[TableroTamanio]);
                GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(Application.persistentDataPath + "/Tableros/Creados/" + TableroTamanio + "x" + TableroTamanio + "/" + RutaDelTablero + ".d");
                GetComponent<TableroActualizarTablero>().Actualizar();
                GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);
            }
            GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TAMANIODELTABLEROALEATORIO = Tam;
        }
        else
        {
            //CrearNuevaPartida
            print("[X]Partida guardada: Generando partida nueva");

            if (ModoAleatorio)
            {
                print("[V]ModoAleatorio: Generando un tablero aleatorio");
                //Aleatorio
                GetComponent<TableroGeneradorAleatorio>().CargarTodo();
                TamanioDelTableroAleatorio = PlayerPrefs.GetInt("TamanioDelTableroAleatorioasd123", TamanioDelTableroAleatorio);

                // Only the value 2 means "any size"; every other stored value is used as the side
                // length as given.
                if (TamanioDelTableroAleatorio == 2)
                {
                    TamanioDelTableroAleatorio = UnityEngine.Random.Range(3, 11);
                    print("Tamaño del tablero aleatorio == 2, tamaño aleatorio escogido: " + TamanioDelTableroAleatorio);
                }
                else
                {
                    print("Tamaño del tablero especifico: " + TamanioDelTableroAleatorio);
                }
                // The new instance is assigned before Generar and Actualizar run, and it is
                // activated only after both have finished.
                GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[TamanioDelTableroAleatorio]);
                GetComponent<TableroGeneradorAleatorio>().Generar();
                GetComponent<TableroActualizarTablero>().Actualizar();
                GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);


                if (!Directory.Exists(Application.persistentDataPath + "/Partida guardada"))
                {
                    Directory.CreateDirectory(Application.persistentDataPath + "/Partida guardada");
                }
                // Writing the generated layout here lets a later resume rebuild the same board
                // from this file with Cargar.
                GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Guardar(Application.persistentDataPath + "/Partida guardada/TableroGeneradoAleatoriamente.d");

                // The pose is chosen by player count and side length. For example, 4 players on a
                // 6x6 board use PosicionCamara3o4Jugadores[6] and RotacionCamara3o4Jugadores[6].
                if (GetComponent<CargarJugadores>().CantidadDeJugadores == 2)
                {
                    Camara.position = PosicionCamara2Jugadores[TamanioDelTableroAleatorio];
                    Camara.eulerAngles = RotacionCamara2Jugadores[TamanioDelTableroAleatorio];
                }
                else
                {
                    Camara.position = PosicionCamara3o4Jugadores[TamanioDelTableroAleatorio];
                    Camara.eulerAngles = RotacionCamara3o4Jugadores[TamanioDelTableroAleatorio];
                }
            }
            else
            {
                //Predeterminado
                print("[X]ModoAleatorio: Cargando el tablero seleccionado");

                TableroTamanio = PlayerPrefs.GetInt("DatosDatosIndiceTamanio", TableroTamanio);
                RutaDelTablero = PlayerPrefs.GetString("DatosDatosTableroSeleccionado", RutaDelTablero);
                GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[TableroTamanio]);
                GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(Application.persistentDataPath + "/Tableros/Creados/" + TableroTamanio + "x" + TableroTamanio + "/" + RutaDelTablero + ".d");
                GetComponent<TableroActualizarTablero>().Actualizar();
                GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);

                if (GetComponent<CargarJugadores>().CantidadDeJugadores == 2)
                {
                    Camara.position = PosicionCamara2Jugadores[TableroTamanio];
                    Camara.eulerAngles = RotacionCamara2Jugadores[TableroTamanio];
                }
                else
                {
                    Camara.position = PosicionCamara3o4Jugadores[TableroTamanio];
                    Camara.eulerAngles = RotacionCamara3o4Jugadores[TableroTamanio];
                }
            }





            GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TAMANIODELTABLEROALEATORIO = TamanioDelTableroAleatorio;
            // ModoNuevaPartida appends fresh player and die records to Datos and puts the pieces
            // on the first square. That is why it runs only on the new-match path; a resume gets
            // those records from the save.
            GetComponent<QuienComienzaPrimero>().ActualizarVentanaQuienComienza();
            GetComponent<ManagerJuego>().ModoNuevaPartida();
        }



        // These links are set after either path, so ManagerJuego and ZoomYOrbitarCamara work on
        // the instance created above. RaizCuadrada is the board's side length, the same value the
        // save stores as its board size.
        GetComponent<ManagerJuego>().ObjPrefabTablero = GetComponent<TableroActualizarTablero>().PrefabTablero;
        GetComponent<ManagerJuego>().ObjPapaCuadrados = GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados;
        GetComponent<ZoomYOrbitarCamara>().TamanioTableroxD = GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada;
    }
    /// <summary>
    /// A missing key returns defaultValue; a stored int counts as true only when it equals 1.
    /// </summary>
    private bool GetBool(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1 ? true : false;
        }
        else
        {
            return defaultValue;
        }
    }
}
