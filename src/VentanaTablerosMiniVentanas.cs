/*
 * Runs the small dialogs that rename, add and delete saved boards. The shared state is the Datos
 * object of the sibling VentanaTableroAleatorioFalsoSelecTablero component: per-size lists of
 * boards, each with a name and a file route, plus the active size and selection. This class edits
 * those lists and keeps each one sorted by name, with routes moved in step. It creates or deletes
 * the board's ".d" file under persistentDataPath/Tableros/Creados/NxN, then calls that component's
 * Guardar. Adding and the external delete show a loading overlay and defer the work with Invoke,
 * then rebuild the board prefab through TableroActualizarTablero and move the camera through
 * VentanaTableroEditarTablero.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
public class VentanaTablerosMiniVentanas : MonoBehaviour
{
    //mini ventanas: cambiar nombre, agregar tablero y eliminar tablero
    public GameObject VentanaNegraCargando;
    /// <summary>
    /// Index into Datos.datos[IndiceTamanio].TablerosCreados of the board that rename and in-window
    /// delete act on. This class never assigns it, so it can differ from Datos.TableroSeleccionado,
    /// which is the board in use.
    /// </summary>
    public int TableroSeleccionado;
    /// <summary>
    /// Moved to y=1 by the external delete and to y=-14 by the in-window delete.
    /// </summary>
    public RectTransform PanelEliminarTablero;
    /// <summary>
    /// V1 and V2 are toggled opposite each other: the external delete shows V2, and the in-window
    /// delete shows V1.
    /// </summary>
    public GameObject V1;//Boton Arriba abajo. Externo
    public GameObject V2;//Boton Arriba abajo. Externo
    //===========AgregarTablero============
    [Header("Mini ventana: Agregar tablero")]
    public Text TextoXxX;//Mini ventana: Agregar tablero
    public InputField InputFieldAgregar;//Mini ventana: Agregar tablero
    public GameObject ObjMiniVentanaAgregarTablero;//Mini ventana: Agregar tablero
    public Button BotonAgregar;//Mini ventana: Agregar tablero
    public GameObject BotonEditar;//Tabla: TablaTableros
    public GameObject BotonBorrar;//Tabla: TablaTableros
    public GameObject MiniVentanaSelecTablero;
    public Text TextoAgregarNuevoTableroNombreRepetido;//"TextoNombreRepetido" Spanish
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoMiTablero = "Mi tablero ";//Mini ventana: Agregar tablero
    public string TextoNombreRepetido = "¡Nombre repetido!"; //Mini ventana: Agregar tablero
    public string TextoAgregarNuevoTablero = "Agregar nuevo tablero";//Mini ventana: Agregar tablero
    public string[] TextosMiTableroIdiomas= new string[2];//Mini ventana: Agregar tablero
    //===========Cambiar nombre============
    [Header("Mini ventana: Cambiar nombre")]
    public InputField EntradaDeTexto;
    public GameObject ObjMiniVentanaCambiarNombre;
    public Text TextoCambiarNombreYNombreRepetido;//"TextoNombreRepetido" Spanish
    public string TextoCambiarNombre = "Cambiar nombre";//Mini ventana: Cambiar nombre
    public Button BotonVConfirmarNombre;
    /// <summary>
    /// Color restored on the dialog title when the typed name is not repeated; red marks a repeated
    /// name.
    /// </summary>
    public Color col;//Color azul
    //===========EliminarTablero============
    [Header("Mini ventana: Eliminar tablero")]
    public Text TextoNombreDelTableroMasX;
    public GameObject ObjMiniVentanaEliminarTablero;
    /// <summary>
    /// Board size whose list rename and in-window delete work on, used directly as an index into
    /// Datos.datos. This class never changes it.
    /// </summary>
    [Range(3,12)]public int IndiceTamanio=5;
    /// <summary>
    /// Opens the delete dialog for the board that is active in Datos, not for this class's own
    /// IndiceTamanio and TableroSeleccionado.
    /// </summary>
    public void AbrirVentanaDeEliminarTableroEXTERNO()
    {
        ObjMiniVentanaEliminarTablero.SetActive(true);
        //===========
        V1.SetActive(false);//Boton Arriba abajo.
        V2.SetActive(true);//Boton Arriba abajo.
        //===========
        TextoNombreDelTableroMasX.text = GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio].TablerosCreados[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado].NombreDelTablero+" [x]";
        PanelEliminarTablero.localPosition= new Vector3(0,1,0);
    }
    public void BotonVConfirmarEliminarTableroEXTERNO()//Boton Arriba abajo. Externo
    {
        VentanaNegraCargando.SetActive(true);
        // Activating the overlay first and running the deletion 0.1 seconds later lets the overlay
        // be drawn before the heavy work blocks the frame.
        Invoke("EliminarTableroExterno", 0.1f);
    }
    /// <summary>
    /// Deletes the active board's file and list entry, then always falls back to the 8x8 board
    /// whose route is "Predeterminado", loading it from disk and rebuilding the view.
    /// </summary>
    private void EliminarTableroExterno()
    {
        VentanaTableroAleatorioFalsoSelecTablero SelecTablero= GetComponent<VentanaTableroAleatorioFalsoSelecTablero>();
        // The path is built while TableroSeleccionado still points at the entry to delete. After
        // RemoveAt that index names another board or is out of range. Example: size 5 and route
        // "abc" give ".../Tableros/Creados/5x5/abc.d".
        GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Borrar(Application.persistentDataPath+ "/Tableros/Creados/"+ SelecTablero.Datos.IndiceTamanio+ "x"+ SelecTablero.Datos.IndiceTamanio+ "/"+ SelecTablero.Datos.datos[SelecTablero.Datos.IndiceTamanio].TablerosCreados[SelecTablero.Datos.TableroSeleccionado].RutaDelTablero+ ".d");
        SelecTablero.Datos.datos[SelecTablero.Datos.IndiceTamanio].TablerosCreados.RemoveAt(SelecTablero.Datos.TableroSeleccionado);
        // When the 8x8 list has more than one entry, the loop stops at the first entry whose route
        // is "Predeterminado". If none matches, TableroSeleccionado keeps its previous value. With
        // one or zero entries, index 0 is taken without checking the route.
        SelecTablero.Datos.IndiceTamanio=8;
        if(SelecTablero.Datos.datos[8].TablerosCreados.Count>1)
        {
            for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[8].TablerosCreados.Count;i++)
            {
                if(SelecTablero.Datos.datos[8].TablerosCreados[i].RutaDelTablero =="Predeterminado")
                {
                    SelecTablero.Datos.TableroSeleccionado=i;
                    print("El tablero (8x8)PREDETERMINADO esta en la posicion: "+i);
                    break;
                }
            }
        }
        else
        {
            SelecTablero.Datos.TableroSeleccionado=0;
        }
        GetComponent<VentanaTableroEditarTablero>().camara.transform.position = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraPos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        GetComponent<VentanaTableroEditarTablero>().camara.transform.eulerAngles = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraRot[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        // The old prefab is destroyed before the 8x8 prefab is instantiated. The new one is filled
        // from the fixed Predeterminado.d path, whatever index the search above chose.
        GetComponent<TableroActualizarTablero>().DestruirUltimoPrefab();
        GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[8]);
        GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(Application.persistentDataPath+ "/Tableros/Creados/8x8/Predeterminado.d");
        GetComponent<TableroActualizarTablero>().Actualizar();
        SelecTablero.Guardar();
        // Edit and delete buttons are hidden after falling back to the default board.
        BotonEditar.SetActive(false);
        BotonBorrar.SetActive(false);
        GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);
        GetComponent<VentanaTableroEditarLosColoresDelTablero>().ActualizarAlmacenadorDeTodo("Elimine este tablero [V]Externo");
        VentanaNegraCargando.SetActive(false);
    }
    /// <summary>
    /// Written by GenerarRutaQueNoExista and read by AgregarTablero, both for the list entry's
    /// route and for the file name.
    /// </summary>
    public string NuevaRutaDelTablero="";
    /// <summary>
    /// Builds a random route from the chars set and regenerates it while a file with that name
    /// already exists in the folder for AgregarTableroIndiceTamanio. The loop limit calls
    /// Random.Range(5,16) again on every pass, which returns 5 to 15. Length is therefore at least
    /// 5 and at most 15, but shorter lengths are more likely than with a single draw.
    /// </summary>
    private void GenerarRutaQueNoExista()
    {
        const string chars = "ABCDEFGHIJKLMNOQRSTUVWXYZ1234567890abcdefghijklmnopqrstuvwxyz";
        NuevaRutaDelTablero="";
        for (int i = 0; i < UnityEngine.Random.Range(5,16); i++)
        {
            NuevaRutaDelTablero += chars[UnityEngine.Random.Range(0, chars.Length)];
        }
        while(File.Exists(Application.persistentDataPath+ "/Tableros/Creados/"+ GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio+ "x"+ GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio+ "/"+ NuevaRutaDelTablero+ ".d"))
        {
            print("While: True");
            NuevaRutaDelTablero="";
            for (int i = 0; i < UnityEngine.Random.Range(5,16); i++)
            {
                NuevaRutaDelTablero += chars[UnityEngine.Random.Range(0, chars.Length)];
            }
        }
    }
    public void BotonVConfirmarAgregarTablero()
    {
        // The selector is hidden and the current prefab destroyed right away. The rest waits 0.1
        // seconds so the overlay is shown first.
        VentanaNegraCargando.SetActive(true);
        MiniVentanaSelecTablero.SetActive(false);
        GetComponent<TableroActualizarTablero>().DestruirUltimoPrefab();
        Invoke("AgregarTablero", 0.1f);
    }
    /// <summary>
    /// Adds a board of size AgregarTableroIndiceTamanio named from InputFieldAgregar, re-sorts that
    /// list and makes the new board the active one. It then instantiates that size's prefab and
    /// writes its file under the new route.
    /// </summary>
    private void AgregarTablero()
    {
        VentanaTableroAleatorioFalsoSelecTablero SelecTablero= GetComponent<VentanaTableroAleatorioFalsoSelecTablero>();
        // The route must exist before the entry is created, because the entry stores it and the
        // file is later saved under it.
        GenerarRutaQueNoExista();
        SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Add(new CMamutxD());
        SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados[SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count-1].NombreDelTablero= InputFieldAgregar.text;
        SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados[SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count-1].RutaDelTablero= NuevaRutaDelTablero;
        // Array.Sort(keys, items) orders the names and rearranges the routes the same way, so each
        // name keeps its route. Example: names ["Mi tablero 2","Alfa"] with routes ["x","y"]
        // become ["Alfa","Mi tablero 2"] with ["y","x"]. Only names and routes are written back to
        // the entries.
        if(SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count>1)
        {
            print("[V]Ordenar alfabeticamente");
            string[] NombresTableros= new string [SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count];
            string[] RutasTableros= new string [SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count];
            for(int i=0;i<SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count;i++)
            {
                NombresTableros[i]= SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados[i].NombreDelTablero;
                RutasTableros[i]= SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados[i].RutaDelTablero;
            }
            Array.Sort(NombresTableros,RutasTableros);
            for(int i=0;i<SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count;i++)
            {
                SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados[i].NombreDelTablero= NombresTableros[i];
                SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados[i].RutaDelTablero= RutasTableros[i];
            }
        }
        // The active size switches to the size just added to, so the camera, prefab and file path
        // below all use it.
        SelecTablero.Datos.IndiceTamanio=SelecTablero.Datos.AgregarTableroIndiceTamanio;
        // After sorting, the new board is found again by its name.
        // VerificarTextoAgregarTableroInputField disables the add button when the name already
        // exists, so the first match is the new entry.
        if(SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count>1)
        {
            for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count;i++)
            {
                if(SelecTablero.Datos.datos[SelecTablero.Datos.AgregarTableroIndiceTamanio].TablerosCreados[i].NombreDelTablero ==InputFieldAgregar.text)
                {
                    print("("+SelecTablero.Datos.IndiceTamanio+"x"+ SelecTablero.Datos.IndiceTamanio+ ") -> "+i);
                    SelecTablero.Datos.TableroSeleccionado=i;
                    break;
                }
            }
        }
        else
        {
            SelecTablero.Datos.TableroSeleccionado=0;
        }
        // The camera pose is taken from arrays indexed by board size, so those arrays need an
        // entry at every size index used.
        GetComponent<VentanaTableroEditarTablero>().camara.transform.position = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraPos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        GetComponent<VentanaTableroEditarTablero>().camara.transform.eulerAngles = GetComponent<VentanaTableroEditarTablero>().SELECCIONARCamaraRot[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        BotonEditar.SetActive(true);
        BotonBorrar.SetActive(true);
        GetComponent<TableroActualizarTablero>().PrefabTablero= Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[SelecTablero.Datos.IndiceTamanio]);
        GetComponent<TableroActualizarTablero>().Actualizar();
        // Saving writes the freshly instantiated board to ".../NxN/<route>.d", giving the new list
        // entry its file on disk.
        GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Guardar(Application.persistentDataPath+ "/Tableros/Creados/"+ SelecTablero.Datos.IndiceTamanio+ "x"+  SelecTablero.Datos.IndiceTamanio+ "/"+ NuevaRutaDelTablero+ ".d");
        SelecTablero.Guardar();
        GetComponent<VentanaTableroEditarLosColoresDelTablero>().ActualizarAlmacenadorDeTodo("Boton 'Agregar tablero'");
        VentanaNegraCargando.SetActive(false);
    }
    public void AbrirVentanaAgregarTablero()
    {
        ObjMiniVentanaAgregarTablero.SetActive(true);
        // The suggested name is TextoMiTablero plus the list count plus one. Example: two existing
        // 6x6 boards give "Mi tablero 3" and the label "6x6".
        InputFieldAgregar.text=TextoMiTablero+(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count+1);
        TextoXxX.text=GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio+ "x"+ GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio;
        VerificarTextoAgregarTableroInputField();
    }
    /// <summary>
    /// Disables BotonAgregar and shows the red warning when the typed text equals any name in the
    /// target size list. The == comparison is exact and case-sensitive, so "alfa" and "Alfa" count
    /// as different.
    /// </summary>
    public void VerificarTextoAgregarTableroInputField()//Input field "elegirnombreparaeltablero"
    {
        for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count;i++)
        {
            if(InputFieldAgregar.text ==GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio].TablerosCreados[i].NombreDelTablero)
            {
                TextoAgregarNuevoTableroNombreRepetido.text=TextoNombreRepetido;
                TextoAgregarNuevoTableroNombreRepetido.color= Color.red;
                BotonAgregar.interactable=false;
                print("Agregar: Nombre repetido");
                return;
            }
        }
        TextoAgregarNuevoTableroNombreRepetido.text=TextoAgregarNuevoTablero;
        TextoAgregarNuevoTableroNombreRepetido.color= col;
        BotonAgregar.interactable=true;
        print("Agregar: Nombre diferente[V]");
    }
    /// <summary>
    /// The name check runs before the size changes, because the default name depends on the old
    /// size's board count. Only an unedited default name is replaced with the new size's default.
    /// </summary>
    public void BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(int i)
    {
        bool EraElNombrePredeterminado=false;
        if(TextoMiTablero+(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count+1) ==InputFieldAgregar.text)
        {
            print("Es igual");
            EraElNombrePredeterminado=true;
        }
        else
        {
            print("No es igual");
            EraElNombrePredeterminado=false;
        }//Si es igual al nombre predeterminado del tablero, se actualiza con el nuevo tamaño
        // Moving past 10 wraps to 3, and moving below 3 wraps to 10. Example: 10 + 1 = 11 becomes
        // 3, and 3 - 1 = 2 becomes 10.
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio+=i;
        if(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio==2)
        {
            GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio=10;
        }
        if(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio==11)
        {
            GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio=3;
        }
        TextoXxX.text=GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio+ "x"+ GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio;
        if(EraElNombrePredeterminado)
        {
            InputFieldAgregar.text=TextoMiTablero+(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count+1);
        }
        // Rechecks the name against the new size's list, since a name unique in one size may
        // already exist in another.
        VerificarTextoAgregarTableroInputField();
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Guardar();
    }
    public void VerificarSiElInputFieldDeAgregarVentanaEstaVacio()//INPUT FIELD
    {
        // An empty name is replaced by the default name for the current size and a toast explains
        // why. The recheck then runs on the replaced text.
        if(InputFieldAgregar.text ==string.Empty)
        {
            InputFieldAgregar.text=TextoMiTablero+(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.AgregarTableroIndiceTamanio].TablerosCreados.Count+1);
            GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast2);
        }
        VerificarTextoAgregarTableroInputField();
    }
    public string TextoToast2="El nombre de este nuevo tablero no puede estar vacío";
    #region Input Field  
    //--------------------------CAMBIAR NOMBRE--------------------
    //Abrir mini ventana
    public void AbrirVentanaCambiarNombre()
    {
        ObjMiniVentanaCambiarNombre.SetActive(true);
        // Fills the field with the current name of the board named by this class's own
        // IndiceTamanio and TableroSeleccionado.
        EntradaDeTexto.text=GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[TableroSeleccionado].NombreDelTablero;
        VerificarInputField();
    }
    //---------Abrir mini ventana---------
    //-------Input Field--------
    //Verificando si el texto ya existe
    public void VerificarInputField()//Input field "elegirnombreparaeltablero"
    {
        for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados.Count;i++)
        {
            // The second condition lets the board's own current name pass as not repeated, so
            // leaving the name unchanged keeps the confirm button enabled.
            if(EntradaDeTexto.text ==GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[i].NombreDelTablero && EntradaDeTexto.text != GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[TableroSeleccionado].NombreDelTablero)
            {
                TextoCambiarNombreYNombreRepetido.text=TextoNombreRepetido;
                TextoCambiarNombreYNombreRepetido.color= Color.red;
                BotonVConfirmarNombre.interactable=false;
                print("Cambiar nombre: Nombre repetido");
                return;
            }
        }
        TextoCambiarNombreYNombreRepetido.text=TextoCambiarNombre;
        TextoCambiarNombreYNombreRepetido.color= col;
        BotonVConfirmarNombre.interactable=true;
        print("Cambiar nombre: Nombre diferente[V]");
    }
    //Verificando input field y si este mismo esta vacio
    public void VerificarSiElInputFieldEstaVacio()//INPUT FIELD
    {
        if(EntradaDeTexto.text ==string.Empty)
        {
            // An empty field is restored to the board's current name, which always passes the
            // repeated-name check.
            EntradaDeTexto.text=GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[TableroSeleccionado].NombreDelTablero;
            GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast1);
        }
    }
    public string TextoToast1="El nombre de este tablero no puede estar vacío";
    //-------Boton: Cambiar nombre--------
    //Cambiar nombre
    public void BotonVConfirmarCambiarNombre()
    {
        // An unchanged name skips the rename and the re-sort, and only calls Guardar.
        if(EntradaDeTexto.text ==GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[TableroSeleccionado].NombreDelTablero)
        {
            GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Guardar();
            return;
        }
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[TableroSeleccionado].NombreDelTablero= EntradaDeTexto.text;
        // Captures the route of the board active in Datos before sorting, so its new index can be
        // found afterwards. Routes are unique within a size folder because GenerarRutaQueNoExista
        // avoids existing file names.
        string TableroEnelCualMePosiciono = GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio].TablerosCreados[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado].RutaDelTablero;
        string[] NombresTableros= new string [GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados.Count];
        string[] RutasTableros= new string [GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados.Count];
        for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados.Count;i++)
        {
            NombresTableros[i]= GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[i].NombreDelTablero;
            RutasTableros[i]= GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[i].RutaDelTablero;
        }
        Array.Sort(NombresTableros,RutasTableros);
        for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados.Count;i++)
        {
            GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[i].NombreDelTablero= NombresTableros[i];
            GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[i].RutaDelTablero= RutasTableros[i];
        }
        // Only when the active board is in the renamed list can sorting move it. Example: the
        // active board at index 2 with route "k" moves to index 0, so Datos.TableroSeleccionado
        // becomes 0.
        if(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio==IndiceTamanio)
        {
            for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados.Count;i++)
            {
                if(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[i].RutaDelTablero == TableroEnelCualMePosiciono)
                {
                    GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado=i;
                    print("("+IndiceTamanio+"x"+ IndiceTamanio+ ") El boton/tablero seleciconado se mudo a: "+i);
                    break;
                }
            }
        }
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().ActualizarVentanaTableros();
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Guardar();
    }
    #endregion
    //============Eliminar tablero============
    //Abrir mini ventana
    public void AbrirVentanaDeEliminarTablero()
    {
        ObjMiniVentanaEliminarTablero.SetActive(true);
        V1.SetActive(true);//Boton Arriba abajo.
        V2.SetActive(false);//Boton Arriba abajo.
        TextoNombreDelTableroMasX.text = GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[TableroSeleccionado].NombreDelTablero+" [x]";
        PanelEliminarTablero.localPosition= new Vector3(0,-14,0);
    }//----Abrir mini ventana----
    //---Boton: Eliminar tablero---
    //Eliminar tablero
    public void BotonVConfirmarEliminarTablero()
    {
        // The file path is built before RemoveAt, while TableroSeleccionado still names the entry
        // being deleted.
        GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Borrar(Application.persistentDataPath+ "/Tableros/Creados/"+ IndiceTamanio+ "x"+ IndiceTamanio+ "/"+ GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados[TableroSeleccionado].RutaDelTablero+  ".d");
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[IndiceTamanio].TablerosCreados.RemoveAt(TableroSeleccionado);
        // Deleting the board active in Datos moves the selection to the 8x8 entry routed
        // "Predeterminado". This loop has no break, so the last match wins; with no match the old
        // index stays.
        if(IndiceTamanio ==GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio && TableroSeleccionado==GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado)
        {
            GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio = 8;
            print("Elimine el tablero que tenia seleccionado, seleccionar el tablero: (8x8)Predeterminado");
            for(int i=0;i<GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[8].TablerosCreados.Count;i++)
            {
                if(GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[8].TablerosCreados[i].RutaDelTablero =="Predeterminado")
                {
                    GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado=i;
                    print("El tablero (8x8)PREDETERMINADO esta en la posicion: "+i);
                }
            }
        }
        else
        {
            print("Elimine un tablero que no tenia seleccionado");
            // Removing an entry below the active one in the same list shifts the active index down
            // by one. Example: active 4, delete 1, active becomes 3. Deletions above it, or in
            // another size, leave it unchanged.
            if(IndiceTamanio ==GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio)
            {
                print("Elimine un tablero que estaba en la misma (XxX) que el tablero que tengo seleccionado ahorita");
                if(TableroSeleccionado <GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado)
                {
                    GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado--;
                }
            }
        }
        // The board list is refreshed before Guardar so the display matches the changed Datos.
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().ActualizarVentanaTableros();
        print("Elimine el tablero: ("+IndiceTamanio+"x"+  IndiceTamanio+  ") "+ TableroSeleccionado);
        GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Guardar();
    }
    //---------Eliminar tablero----------
}
