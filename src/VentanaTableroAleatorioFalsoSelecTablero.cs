using UnityEngine;
using UnityEngine.UI;                       // GameObject/Selectable (UI) - Button
using System.Collections;                   //
using System.Collections.Generic;           // List
using System.Runtime.Serialization;         // Secuencita de D: (Datos especiales) - BinaryFormatter
using System.Runtime.Serialization.Formatters.Binary; // File
using System.IO;                            // File

/// <summary>
/// Window for choosing the saved board that the game will use. It lists every board size that has
/// boards and marks the selected one. It also persists its choice to a binary file under
/// persistentDataPath.
/// </summary>
public class VentanaTableroAleatorioFalsoSelecTablero : MonoBehaviour
{
    public GameObject ObjBotonMarcado;
    public List<int> Posicion;
    public List<int> CantidadDeTableros;
    public int CantidadDePrefabsInstanciados;
    public Transform DestinoDeLosPrefabsInstanciados, A, B;
    [Header("[0], [1] y [2] no usar!")]
    public DatosSeleccionarTablero Datos;
    public GameObject[] PrefabBotones = new GameObject[3];
    public RectTransform PanelAnchura;
    public ScrollRect MiScrollRect;
    public GameObject MiScrollBar;
    public GameObject ContenedorMenorIgualQue5, ContenedorMayorQue5;
    public List<GameObject> PrefabsInstanciados;
    public int asd;
    public Vector3[] Vector3MenorIgualQue5Posiciones = new Vector3[5];
    public Color ColorBotonMarcado;
    public string Ruta;

    // ------- TEXTO ---------
    [Header("TEXTO TEXTO TEXTO")]
    public string[] TextosPredeterminadoDiferentesIdiomas = new string[2];
    // -----------------------

    // ============ Cuando doy al botón de empezar a jugar ===================================
    public void BotonComenzarGuardarElIndiceDelTamanioDelTableroYElNombreDeLaRutaDelTablero()
    {
        // Guarda el Índice del tamaño del tablero
        PlayerPrefs.SetInt("DatosDatosIndiceTamanio", Datos.IndiceTamanio);

        // Guarda el nombre de la ruta del tablero
        PlayerPrefs.SetString("DatosDatosTableroSeleccionado", Datos.datos[Datos.IndiceTamanio].TablerosCreados[Datos.TableroSeleccionado].RutaDelTablero);

        // Also writes the whole selection to the binary file, so the PlayerPrefs keys and the file
        // describe the same board.
        Guardar();
    }
    // =======================================================================================

    public void CerrarVentanaSelecTablero()
    {
        print("Cerre la ventana: Selec. Tablero");
        // The loading panel is shown first and is hidden only at the end of CambiarDeTablero, so the
        // player never sees the frame with no board.
        GetComponent<VentanaTablerosMiniVentanas>().VentanaNegraCargando.SetActive(true);

        // Primero destruyo el Prefab del tablero que estoy mostrando
        GetComponent<TableroActualizarTablero>().DestruirUltimoPrefab();
        // Destroy only takes effect at the end of the frame, so the new board is built after a
        // short delay rather than in the same call. This keeps the old and new prefab from
        // coexisting in the scene.
        Invoke("CambiarDeTablero", 0.1f);
    }

    // Debug: cuando quiero cambiar de tablero
    void CambiarDeTablero()
    {
        // Runs after the delay set in CerrarVentanaSelecTablero. It rebuilds the board for
        // Datos.IndiceTamanio and Datos.TableroSeleccionado, so both must already point at an
        // existing entry.
        print("[V] Diferente tablero seleccionado, reemplazar tablero");

        // Cambio la posición de la cámara
        GetComponent<VentanaTableroEditarTablero>().camara.transform.position = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraPos[Datos.IndiceTamanio];
        // Camera position and rotation are indexed by board size, so the SELECCIONAR arrays need
        // an entry at every size that can be selected.
        GetComponent<VentanaTableroEditarTablero>().camara.transform.eulerAngles = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraRot[Datos.IndiceTamanio];

        // Instancio el prefab del nuevo tablero
        GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[Datos.IndiceTamanio]);

        // Debug: retengo todos los datos del tablero guardado
        GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(
            Application.persistentDataPath + "/Tableros/Creados/" +
            Datos.IndiceTamanio + "x" + Datos.IndiceTamanio + "/" +
            Datos.datos[Datos.IndiceTamanio].TablerosCreados[Datos.TableroSeleccionado].RutaDelTablero + ".d"
            );

        // The same path is built here only to print it; it must stay in step with the path passed
        // to Cargar above.
        print(
            "CARGUE: " + Application.persistentDataPath + "/Tableros/Creados/" +
            Datos.IndiceTamanio + "x" + Datos.IndiceTamanio + "/" +
            Datos.datos[Datos.IndiceTamanio].TablerosCreados[Datos.TableroSeleccionado].RutaDelTablero + ".d"
        );

        // Debug: al cargar ejecuto la función actualizar
        GetComponent<TableroActualizarTablero>().Actualizar();
        // Actualizo los botones de usar plantilla y predeterminado
        if (Datos.datos[Datos.IndiceTamanio].TablerosCreados[Datos.TableroSeleccionado].RutaDelTablero == "Predeterminado")
        {
            // The board whose path is "Predeterminado" is the built-in one. It gets no edit or
            // delete button.
            GetComponent<VentanaTablerosMiniVentanas>().BotonEditar.SetActive(false);
            GetComponent<VentanaTablerosMiniVentanas>().BotonBorrar.SetActive(false);
        }
        else
        {
            GetComponent<VentanaTablerosMiniVentanas>().BotonEditar.SetActive(true);
            GetComponent<VentanaTablerosMiniVentanas>().BotonBorrar.SetActive(true);
        }

        // Debug: guardo
        Guardar();

        // Mostrar el tablero
        GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);

        // Runs after the board is active again, so the colour refresh sees the new board.
        GetComponent<VentanaTableroEditarLosColoresDelTablero>().ActualizarAlmacenadorDeTodo("Cerrar ventana 'Selec. tablero'");
        GetComponent<VentanaTablerosMiniVentanas>().VentanaNegraCargando.SetActive(false);
    }

    public void AbrirVentanaSELECTABLERO()
    {
        GetComponent<VentanaTablerosMiniVentanas>().MiniVentanaSelecTablero.SetActive(true);
        ActualizarVentanaTableros();
    }

    /// <summary>
    /// Rebuilds the list of buttons from scratch: one size header per size that has boards,
    /// followed by one button per board of that size.
    /// </summary>
    public void ActualizarVentanaTableros()
    {
        // Counters restart on every call, so calling this twice does not double the list.
        Posicion = new List<int>(0);
        CantidadDeTableros = new List<int>(0);
        CantidadDePrefabsInstanciados = 0;

        // Recorro del tamaño 3x3 al 12x12
        for(int ii = 3; ii < 13; ii++)
        {
            // Sizes with no boards get neither a header nor buttons.
            if (Datos.datos[ii].TablerosCreados.Count != 0)
            {
                // Si el tamaño tiene tableros, almaceno la posición y la cantidad
                Posicion.Add(ii);
                CantidadDeTableros.Add(Datos.datos[ii].TablerosCreados.Count);

                // Y a la misma vez voy calculando la cantidad de todos los prefabs necesarios para instanciar
                CantidadDePrefabsInstanciados++; // Debido al título del tamaño 'X'
                // The total is headers plus boards. For example, two boards at 5x5 and one at 8x8
                // give 2 + 1 + 2 = 5, which keeps the fixed layout; one more board switches to the
                // scroll layout.
                CantidadDePrefabsInstanciados += Datos.datos[ii].TablerosCreados.Count;
            }
        }

        // With zero buttons the panel is left as it was, and the loops below add nothing.
        if (CantidadDePrefabsInstanciados == 0)
        {
            // No hago nada, luego se supone que siempre tiene que haber como mínio un tablero en el tamaño 8x8
        }
        else if (CantidadDePrefabsInstanciados > 5)
        {
            // Planteo el modo scrollbar
            PanelAnchura.sizeDelta = new Vector2(225, 195);

            // Desactivo el contenedor predefinido
            ContenedorMenorIgualQue5.SetActive(false);

            // Activo el scroll
            ContenedorMayorQue5.SetActive(true);

            // Configuro cual es la scrollbar
            MiScrollRect.verticalScrollbar = MiScrollBar.GetComponent<Scrollbar>();

            // Y la activo
            MiScrollBar.SetActive(true);

            // el destino de los prefabsTableros, lo defino
            DestinoDeLosPrefabsInstanciados = A;
        }
        else
        {
            // Defino la anchura con el panel predefinido
            PanelAnchura.sizeDelta = new Vector2(200, 195);

            // Característico del panel predefinido (modo default)
            ContenedorMenorIgualQue5.SetActive(true);

            // Características del modo scrollbar
            ContenedorMayorQue5.SetActive(false);

            // Deshabilito el scrollrect
            MiScrollRect.verticalScrollbar = null;

            // Barra scroll normal
            MiScrollBar.SetActive(false);

            // Y el destino de los prefabsTableros, también lo defino
            DestinoDeLosPrefabsInstanciados = B;
        }

        // Reinicio contador
        asd = 0;

        // Primero destruyo todo lo que haya
        for (int ii = 0; ii < PrefabsInstanciados.Count; ii++)
        {
            // Debug: el prefab ya fue destruido? o no fue nunca instanciado
            if (PrefabsInstanciados[ii] != null)
            {
                // Entries can already be null after a scene change or an earlier Destroy, so they
                // are checked before destroying.
                Destroy(PrefabsInstanciados[ii]);
            }
        }

        // Reinició la lista por si acaso me hubiera saltado un paso
        PrefabsInstanciados = new List<GameObject>(0);

        // Recorro las posiciones válidas
        for (int i = 0; i < Posicion.Count; i++)
        {
            // Instancio el prefab mini y retengo
            GameObject DebugPrefabInstanciado = Instantiate(PrefabBotones[0], DestinoDeLosPrefabsInstanciados);

            // Cambio el número de Xx
            DebugPrefabInstanciado.transform.GetChild(0).GetComponent<Text>().text = Posicion[i] + "x" + Posicion[i];

            // Cambio el número de la cantidad
            DebugPrefabInstanciado.transform.GetChild(1).GetComponent<Text>().text = CantidadDeTableros[i].ToString();

            // Hago la apuntación con el botón base (sirve para arrastrar los touch en celular)
            DebugPrefabInstanciado.GetComponent<BotonBase>().ObjScripts = gameObject;
            // The header stores its size so that touch drags started on it can reach this window.
            DebugPrefabInstanciado.GetComponent<BotonBase>().IndiceTamanio = Posicion[i];

            // Guardo en mi almacen
            PrefabsInstanciados.Add(DebugPrefabInstanciado);

            // Reinició la escala
            DebugPrefabInstanciado.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            // Si los prefabs no son más que 5
            if (CantidadDePrefabsInstanciados <= 5)
            {
                // Les doy la posición fija
                DebugPrefabInstanciado.GetComponent<RectTransform>().localPosition = Vector3MenorIgualQue5Posiciones[asd];

                // Sumo la cantidad de los prefabsInstanciado (X y los 2 Y 3 Z)
                asd++;
            }

            // Recorro por cada tablero
            for (int ii = 0; ii < CantidadDeTableros[i]; ii++)
            {
                // Instancio la versión Tablero
                DebugPrefabInstanciado = Instantiate(PrefabBotones[1], DestinoDeLosPrefabsInstanciados);

                // Hago la apútación con el botón creado (sirve para saber que tamaño del mapa es y cuál tablero es)
                DebugPrefabInstanciado.GetComponent<BotonCreado>().ObjScripts = gameObject;            
                // Each board button carries its size and its index inside that size's list.
                // Together these form the key written back to Datos when it is pressed.
                DebugPrefabInstanciado.GetComponent<BotonCreado>().IndiceTamanio = Posicion[i];
                DebugPrefabInstanciado.GetComponent<BotonCreado>().TableroSeleccionado = ii;

                // Si el tablero es del modo: predeterminado
                if (Datos.datos[Posicion[i]].TablerosCreados[ii].RutaDelTablero == "Predeterminado")
                {
                    // Both branches set the name. The built-in board additionally hides child
                    // buttons 1 and 2, which belong to the edit and delete actions.
                    DebugPrefabInstanciado.transform.GetChild(0).GetComponent<Text>().text = Datos.datos[Posicion[i]].TablerosCreados[ii].NombreDelTablero;

                    // Desactivo botones
                    DebugPrefabInstanciado.transform.GetChild(1).gameObject.SetActive(false);
                    DebugPrefabInstanciado.transform.GetChild(2).gameObject.SetActive(false);
                }
                else
                {
                    DebugPrefabInstanciado.transform.GetChild(0).GetComponent<Text>().text = Datos.datos[Posicion[i]].TablerosCreados[ii].NombreDelTablero;
                }

                // Guardo en mi almacen
                PrefabsInstanciados.Add(DebugPrefabInstanciado);

                // Reinício la escala
                DebugPrefabInstanciado.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                // Si los prefabs no son más que 5
                if (CantidadDePrefabsInstanciados <= 5)
                {
                    // Les doy la posición fija
                    DebugPrefabInstanciado.GetComponent<RectTransform>().localPosition = Vector3MenorIgualQue5Posiciones[asd];

                    // Sumo la cantidad de los prefabsInstanciado (X y los 2 Y 3 Z)
                    asd++;
                }

                // Si apuntó en ese tableros en específico, colorear todo
                if (Datos.IndiceTamanio == Posicion[i] && Datos.TableroSeleccionado == ii)
                {
                    print("(" + Posicion[i] + "x" + Posicion[i] + ") Tablero seleccionado: " + ii);

                    // Only one button can match, because size and index together are unique. The
                    // last match is kept as ObjBotonMarcado.
                    DebugPrefabInstanciado.GetComponent<Image>().color = ColorBotonMarcado;
                    DebugPrefabInstanciado.transform.GetChild(1).GetComponent<Image>().color = ColorBotonMarcado;
                    DebugPrefabInstanciado.transform.GetChild(2).GetComponent<Image>().color = ColorBotonMarcado;

                    // Guardo en mi variable del botón marcado
                    ObjBotonMarcado = DebugPrefabInstanciado;
                }
            }
        }
    }

    // =================================================================

    // Start is called before the first frame update
    void Start()
    {
        // Ruta de la ventana
        Ruta = Application.persistentDataPath + "/VentanaAleatorioFalsoSelecTablero.d";

        // Cargar must run before the checks below, because they read Datos as loaded from disk or
        // as set in the inspector.
        Cargar();

        // Actualizo los botones de usar plantilla y predeterminado
        if (Datos.datos[Datos.IndiceTamanio].TablerosCreados[Datos.TableroSeleccionado].RutaDelTablero == "Predeterminado")
        {
            GetComponent<VentanaTablerosMiniVentanas>().BotonEditar.SetActive(false);
            GetComponent<VentanaTablerosMiniVentanas>().BotonBorrar.SetActive(false);
        }
        else
        {
            GetComponent<VentanaTablerosMiniVentanas>().BotonEditar.SetActive(true);
            GetComponent<VentanaTablerosMiniVentanas>().BotonBorrar.SetActive(true);
        }

        // Debug: Reinicio la posición de la cámara para evitar error
        GetComponent<VentanaTableroEditarTablero>().camara.transform.position = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraPos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        // The camera is reset to the pose for the loaded size, so it does not keep a pose from
        // another size left over from the scene.
        GetComponent<VentanaTableroEditarTablero>().camara.transform.eulerAngles = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraRot[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
    }

    // Guardo todos los datos
    public void Guardar()
    {
        // File.Create truncates any existing file, so each save replaces the whole previous
        // selection.
        BinaryFormatter Guardado = new BinaryFormatter();
        FileStream Ruta_Del_Archivo = File.Create(Ruta);

        Guardado.Serialize(Ruta_Del_Archivo, Datos);
        Ruta_Del_Archivo.Close();

        print("Guarde: VentanaTableroAleatorioFalsoSelecTablero");
    }

    // Cargo todos los datos guardados
    public void Cargar()
    {
        // Pregunto si esta el documento creado
        if (File.Exists(Ruta))
        {
            BinaryFormatter Guardado = new BinaryFormatter();
            // Only the listed types may be rebuilt from the file. Any other type name in the
            // stream throws SerializationException, which is not caught here.
            Guardado.Binder = new EnlazadorTiposPermitidos(
                typeof(DatosSeleccionarTablero), typeof(LosDatos), typeof(LosDatos[]),
                typeof(CMamutxD), typeof(CMamutxD[]), typeof(List<CMamutxD>));
            FileStream Ruta_Del_Archivo = File.OpenRead(Ruta);

            // If the stream holds a different root type, the "as" cast leaves Datos null and the
            // lines below fail.
            Datos = Guardado.Deserialize(Ruta_Del_Archivo) as DatosSeleccionarTablero;
            Ruta_Del_Archivo.Close();

            print("Cargue: VentanaTableroAleatorioFalsoSelecTablero");

            // -------------------
            // -------------------

            // Intanción el prefabTableroo guardado
            GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[Datos.IndiceTamanio]);

            // The board file lives in a folder named after the size, e.g. size 8 with path "Mi"
            // gives "/Tableros/Creados/8x8/Mi.d".
            GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(
                Application.persistentDataPath + "/Tableros/Creados/" +
                Datos.IndiceTamanio + "x" + Datos.IndiceTamanio + "/" +
                Datos.datos[Datos.IndiceTamanio].TablerosCreados[Datos.TableroSeleccionado].RutaDelTablero + ".d"
            );

            // Actualizo el tablero y los diamantes y luego lo desactivo
            GetComponent<TableroActualizarTablero>().Actualizar();
            // The board is built and refreshed but kept hidden until the window is closed.
            GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(false);
        }
        else
        {
            // First run with no saved file. The built-in 8x8 board is loaded whatever
            // IndiceTamanio says.
            print("No puedo cargar, falta guardar primero");

            // Intanción el prefabTableroo guardado
            GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[8]);

            GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(
                Application.persistentDataPath + "/Tableros/Creados/" +
                "8" + "x" + "8" + "/" +
                "Predeterminado" + ".d"
            );

            // Actualizo el tablero y los diamantes y luego lo desactivo
            GetComponent<TableroActualizarTablero>().Actualizar();
            GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(false);

            // Naming the default board in the current language also calls Guardar, so this first
            // run creates the save file.
            ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente();
        }

        // Debug: doy clic en mi botón para actualizar todos los colores al Debug: (#05AEFF)
        GetComponent<VentanaTableroEditarLosColoresDelTablero>().ActualizarAlmacenadorDeTodo("[1 inicial] VentanaTableroAleatorioFalsoSelecTAblero -> Cargar()");
    }

    /// <summary>
    /// Renames the first 8x8 board whose path is "Predeterminado" to the text for the current
    /// language, then saves. Other sizes are never renamed.
    /// </summary>
    public void ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente()
    {
        for (int ii = 0; ii < Datos.datos[8].TablerosCreados.Count; ii++)
        {
            // Datos: te recorro en todos hasta encontrar el predeterminado
            if (Datos.datos[8].TablerosCreados[ii].RutaDelTablero == "Predeterminado")
            {
                // IndiceIdioma must be a valid index into TextosPredeterminadoDiferentesIdiomas.
                Datos.datos[8].TablerosCreados[ii].NombreDelTablero = TextosPredeterminadoDiferentesIdiomas[GetComponent<Idioma>().IndiceIdioma];
                Guardar();

                print("IIIIIIInice predeterminado: " + ii);

                // Me salgo del for ya que solo hay un predeterminado
                break;
            }
        }

        print("Renombre PREDETERMINADO PREDETERMINADO PREDETERMINADO A: " + TextosPredeterminadoDiferentesIdiomas[GetComponent<Idioma>().IndiceIdioma]);
    }
}

// Guarda todo
[System.Serializable]
public class DatosSeleccionarTablero
{
    /// <summary>
    /// Saved selection data. This whole object is what Guardar writes to disk.
    /// </summary>
    [Header("Mini ventana: Agregar tablero")]
    // Debug: Hiper importante
    [Range(3, 12)]
    public int AgregarTableroIndiceTamanio;

    // Igual al tablero
    public LosDatos[] datos = new LosDatos[11];

    [Header("Tablero seleccionado")]
    // Si apunté a cierto tablero del juego
    [Range(3, 12)]
    public int IndiceTamanio = 5;
    /// <summary>
    /// Index into TablerosCreados of the size IndiceTamanio; it must stay below that list's count.
    /// </summary>
    public int TableroSeleccionado = 5;
}

// Básicamente el TableroSeleccionado es el que se aplicará a el juego final
[System.Serializable]
public class LosDatos
{
    // Fijo que quiero 12 tipos de tableros
    public List<CMamutxD> TablerosCreados;
}

// Constructor de el tablero básico 8x8 y nombre
[System.Serializable]
public class CMamutxD
{
    /// <summary>
    /// NombreDelTablero is the text shown. RutaDelTablero is the file name without ".d", and the
    /// value "Predeterminado" marks the built-in board.
    /// </summary>
    public string NombreDelTablero;
    public string RutaDelTablero;
}

// Solo deja leer de los archivos guardados los tipos de datos esperados
public class EnlazadorTiposPermitidos : SerializationBinder
{
    /// <summary>
    /// Allow-list used by BinaryFormatter when reading save files.
    /// </summary>
    private readonly HashSet<System.Type> TiposPermitidos;

    public EnlazadorTiposPermitidos(params System.Type[] Tipos)
    {
        TiposPermitidos = new HashSet<System.Type>(Tipos);
    }

    public override System.Type BindToType(string assemblyName, string typeName)
    {
        // Type names are resolved as "type, assembly". If the name cannot be resolved, the result
        // is null and it is rejected the same way as a type that is not listed.
        System.Type Tipo = System.Type.GetType(typeName + ", " + assemblyName);

        if (Tipo == null || !TiposPermitidos.Contains(Tipo))
        {
            throw new SerializationException("Tipo no permitido: " + typeName);
        }

        return Tipo;
    }
}
