/*
 * Drives the board-editing screen. A pair of toggle buttons picks an add or remove mode, and arrow
 * buttons pick which obstacle to add; those choices persist in PlayerPrefs. In either mode, each
 * left click is raycast onto the board's squares, and the result is written into the board's saved
 * data (DatosTablero) and its icon images. Placing an orange arrow takes two clicks: the first
 * click probes the eight neighbouring squares and starts a once-per-second orientation preview,
 * and the second click on a destination target commits the arrow, unless BotonRevertir cancels it
 * first. BOTONEDITAR must run before editing, because it supplies the board instance that every
 * click writes to. Editing ends by saving that instance to a file or by destroying it and
 * reloading it from the same file.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class VentanaTableroEditarTablero : MonoBehaviour
{
    [Header("Mini ventana (arriba a la derecha): Agregar/eliminar obstaculos")]
    [Range(0, 2)]
    public int ModoActual; // Cero -> cerrada, Uno -> BOTONMAS, Dos -> BOTONMENOS
    /// <summary>
    /// Destroyed by the first press of either toggle button; once destroyed, Unity's null check
    /// treats it as null, so later presses skip it.
    /// </summary>
    public GameObject DestruirEsteMarcoRojo;
    /// <summary>
    /// Panels shown while mode 1 (add) or mode 2 (remove) is active; Actualizar keeps at most one
    /// of them visible.
    /// </summary>
    public GameObject VentanaMasMarcado, VentanaMenosMarcado;
    /// <summary>
    /// Button images tinted white while their mode is active and colorBotonDesmarcado otherwise.
    /// </summary>
    public Image ImagenBotonMas, ImagenBotonMenos;
    public Color colorBotonDesmarcado;
    /// <summary>
    /// Selected obstacle to add. 0 is the orange arrow, which needs the two-click placement; 1 to 5
    /// are written straight into Obstaculo. It wraps within 0..5 and is persisted under "Marco
    /// agregar indice".
    /// </summary>
    [Range(0, 5)]
    public int MarcoAgregarINDICE = 0;
    [Header("       Icono: flechas anaranjadas")]
    [Range(1, 2)]
    public int flechas = 2;
    /// <summary>
    /// One preview object per MarcoAgregarINDICE value. BotonMasMarcadoANTERIORSIGUIENTEobstaculo
    /// touches indices 0 to 5, so the serialized array needs six entries.
    /// </summary>
    public GameObject[] Iconos = new GameObject[5];
    /// <summary>
    /// Exactly one of these two is shown, matching flechas.
    /// </summary>
    public GameObject ObjUNAflecha, ObjDOSflechas;
    public Text Text1FlechaY2Flechas;
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string String1Flecha = "1 flecha", String2Flechas = "2 flechas";

    [Header("EDITAR TABLERO!!!!!")]
    public Camera camara; // MainCam
    /// <summary>
    /// World offsets from a square's position to the point above its neighbour in each direction. A
    /// ray cast down from square position plus offset lands on that neighbour.
    /// </summary>
    public Vector3[] Posiciones = new Vector3[8];
    //  0 = Arriba
    //  1 = Arriba Derecha
    //  2 = Derecha;
    //  3 = Derecha Abajo
    //  4 = Abajo
    //  5 = Abajo Izquierda
    //   6 = Izquierda
    //   7 = Izquierda Arriba
    public GameObject[] PrefabCuadrados = new GameObject[8];
    /// <summary>
    /// Per direction, the icon object of the usable destination square. In two-arrow mode,
    /// GirarFlechaAnaranjada hides the one currently pointed at.
    /// </summary>
    public GameObject[] PrefabIconosDelTablero = new GameObject[8];
    public bool[] PuedoPonerUnaFlechaAnaranjadaEnEstaDireccion = new bool[8];
    /// <summary>
    /// Board instance being edited. Its TableroDatosQueSeGuardaran holds the saved data, and its
    /// TableroValoresPorDefecto holds the square and icon parents. Child index under those parents
    /// is used as the square index throughout.
    /// </summary>
    public GameObject PrefabTablero;
    /// <summary>
    /// Position within RotacionesDisponibles of the orientation being previewed. It is reset to -1
    /// so the first GirarFlechaAnaranjada tick advances it to 0.
    /// </summary>
    public int indiceRotacionDeLaPrimeraFlechaAnaranjada = -1;
    public string[] TextosGruiaPrueba;

    /// <summary>
    /// Index of the last clicked square, parsed from its GameObject name. Update, the direction
    /// probe, GirarFlechaAnaranjada and BotonRevertir all read it. It only changes on clicks made
    /// while no arrow is pending, so it stays fixed during a two-click placement.
    /// </summary>
    public int Indice;


    [Header("Modo: Seleccionar tablero")]
    public Vector3[] SELECCIONARCamaraPos = new Vector3[13];
    public Vector3[] SELECCIONARCamaraRot = new Vector3[13];
    [Header("Modo: Editar tablero")]
    public Vector3[] EDITARCamaraPos = new Vector3[13];
    public Vector3[] EDITARCamaraRot = new Vector3[13];


    /// <summary>
    /// Toast shown when the clicked square is already occupied in add mode.
    /// </summary>
    public string TextoToast1 = "No puedo agregar este obstáculo aquí, esta ocupado con otro obstáculo";
    /// <summary>
    /// Toast shown when the clicked square is marked as another orange arrow's destination
    /// (Obstaculo -1).
    /// </summary>
    public string TextoToast2 = "No puedo poner la flecha anaranjada aquí ya que es el destino de otra flecha anaranjada";
    /// <summary>
    /// Toast shown when no direction from the clicked square passes the probe's checks.
    /// </summary>
    public string TextoToast3 = "No puedo poner la flecha anaranjada aquí, no tiene una dirección de destino disponible";

    /// <summary>
    /// True from a successful first orange-arrow click until the arrow is committed or reverted.
    /// While true, clicks only react to DestinoDeLaFlecha targets.
    /// </summary>
    public bool VoyAColocarLaSegundaFlecha = false;
    [Header("    Solo para las flechas anaranjadas")]
    public Color ColorFlechaFinal1, ColorFlechaFinal2;
    public Color CaminosDisponiblesParaElDestinoDeLaFlechaAnaranjada = new Color(0, 0, 0);
    /// <summary>
    /// Moved to each probe point so its position can serve as the origin of the downward ray.
    /// </summary>
    public Transform ObjRaycast;

    /// <summary>
    /// Set true by the probe as soon as any direction is usable, and reset to false before each set
    /// of eight probes.
    /// </summary>
    public bool PuedoColocarLaPrimeraFlechaAnaranjada = false;

    /// <summary>
    /// Overlays shown, together with the revert button, while an orange arrow is pending.
    /// </summary>
    public GameObject MarcoTransparenteDeArriba1;
    public GameObject MarcoTransparenteDeArriba2;
    public GameObject ObjBotonRevertir;
    /// <summary>
    /// Made non-interactable while an arrow is pending, so flechas cannot change between the first
    /// and second click.
    /// </summary>
    public Button BotonCambiarLaCantidadDeFlechas;

    /// <summary>
    /// Parallel lists filled in direction order 0..7: entry k is a usable direction and the index
    /// of the square it reaches. For example, if only right (2) reaching square 9 and left (6)
    /// reaching square 7 pass, the lists are [2, 6] and [9, 7].
    /// </summary>
    public List<int> RotacionesDisponibles = new List<int>();
    public List<int> PosicionesDisponibles = new List<int>();
    /// <summary>
    /// Marker container moved onto the source square. Child 8+d marks direction d as usable, and
    /// child d highlights the current destination in two-arrow mode. Its clickable targets tagged
    /// DestinoDeLaFlecha must be named with their direction number 0..7, since Update parses that
    /// name.
    /// </summary>
    public GameObject DestinoUltimaFlechaContenedor;
    public Text TextoEditarTableroNombreDelTablero;
    /// <summary>
    /// Forces mode 0 and the unmarked look directly, without the toggle logic and without touching
    /// DestruirEsteMarcoRojo.
    /// </summary>
    public void DesactivarVentanasAgregarYEliminar() {
        ModoActual = 0;
        VentanaMasMarcado.SetActive(false);
        VentanaMenosMarcado.SetActive(false);
        ImagenBotonMas.color = colorBotonDesmarcado;
        ImagenBotonMenos.color = colorBotonDesmarcado;
    }
    /// <summary>
    /// Loads the persisted choices before any button can use them.
    /// </summary>
    private void Awake() {
        Cargar();
    }
    /// <summary>
    /// Reads both persisted values, using the inspector values as defaults. It then shows the
    /// matching arrow-count object and enables the selected obstacle icon; other icons are left as
    /// they are.
    /// </summary>
    private void Cargar() {
        MarcoAgregarINDICE = PlayerPrefs.GetInt("Marco agregar indice", MarcoAgregarINDICE);
        flechas = PlayerPrefs.GetInt("Flechas", flechas);
        #region
        // Any stored value other than 1 shows the two-arrow object.
        if (flechas == 1) {
            ObjUNAflecha.SetActive(true);
            ObjDOSflechas.SetActive(false);
        } else {
            ObjUNAflecha.SetActive(false);
            ObjDOSflechas.SetActive(true);
        }
        Iconos[MarcoAgregarINDICE].SetActive(true);
        #endregion
        print("Cargue: VentanaTableroEditarTablero");
    }
    /// <summary>
    /// Called after every icon or arrow-count change, so the choices survive restarts.
    /// </summary>
    private void Guardar() {
        PlayerPrefs.SetInt("Marco agregar indice", MarcoAgregarINDICE);
        PlayerPrefs.SetInt("Flechas", flechas);
        print("Guarde: VentanaTableroEditarTablero");
    }

    #region Boton: Mas y menos
    /// <summary>
    /// Add toggle: 0 becomes 1, 1 becomes 0, and 2 switches straight to 1. Actualizar then
    /// refreshes the buttons and panels.
    /// </summary>
    public void BotonBOOLAgregarObstaculo() {
        if (DestruirEsteMarcoRojo != null)
            Destroy(DestruirEsteMarcoRojo);

        #region
        if (ModoActual == 0) // Ninguno esta activado
            ModoActual = 1;
        else if (ModoActual == 1)
            ModoActual = 0;
        else if (ModoActual == 2) // Si aprieto el boton Agregar mientas que esta activado el boton Eliminar, desativar el boton Eliminar y activar el boton Agregar simultaneamente.
            ModoActual = 1;
        Actualizar();
        #endregion
    }

    /// <summary>
    /// Remove toggle: 0 and 1 become 2, and 2 becomes 0.
    /// </summary>
    public void BotonBOOLQuitarObstaculo() {
        if (DestruirEsteMarcoRojo != null)
            Destroy(DestruirEsteMarcoRojo);

        #region
        if (ModoActual == 0) // Ninguno esta activado
            ModoActual = 2;
        else if (ModoActual == 1)
            ModoActual = 2;
        else if (ModoActual == 2)
            ModoActual = 0;
        Actualizar();
        #endregion
    }

    /// <summary>
    /// Applies ModoActual to the button tints and panels. Entering mode 1 also calls the icon
    /// selector with step 0, which redraws the current icon without moving it and saves.
    /// </summary>
    private void Actualizar() {
        #region
        if (ModoActual == 0) { // Ninguno esta activado
            ImagenBotonMas.color = colorBotonDesmarcado;
            ImagenBotonMenos.color = colorBotonDesmarcado;
            VentanaMasMarcado.SetActive(false);
            VentanaMenosMarcado.SetActive(false);
        } else if (ModoActual == 1) { // Si aprieto el boton: Agregar -> Desactiva el boton Eliminar y activa el boton Agregar
            ImagenBotonMas.color = Color.white;
            ImagenBotonMenos.color = colorBotonDesmarcado;
            VentanaMasMarcado.SetActive(true);
            VentanaMenosMarcado.SetActive(false);
            BotonMasMarcadoANTERIORSIGUIENTEobstaculo(0);
        } else if (ModoActual == 2) { // Si aprieto el boton: Eliminar -> Desactiva el boton Agregar y activa el boton Eliminar
            ImagenBotonMas.color = colorBotonDesmarcado;
            ImagenBotonMenos.color = Color.white;
            VentanaMasMarcado.SetActive(false);
            VentanaMenosMarcado.SetActive(true);
        }
        #endregion
    }
    #endregion

    #region Mini Ventana MAS: Botones ANTERIOR y SIGUIENTE
    /// <summary>
    /// The parameter is a step of -1, 0 or +1 and shadows the Indice field, which stays untouched.
    /// Wrapping only checks 6 and -1, so a step of 1 from 5 gives 6, which becomes 0, and -1 from 0
    /// gives -1, which becomes 5.
    /// </summary>
    public void BotonMasMarcadoANTERIORSIGUIENTEobstaculo(int Indice) { // Cambia el icono por uno nuevo: Anterior o siguiente
        #region
        MarcoAgregarINDICE += Indice;
        if (MarcoAgregarINDICE == 6) {
            MarcoAgregarINDICE = 0;
        } else if (MarcoAgregarINDICE == -1) {
            MarcoAgregarINDICE = 5;
        }

        // Hides all six icons first so only the selected one remains visible.
        for (int i = 0; i < 6; i++) {
            Iconos[i].SetActive(false);
        }
        Iconos[MarcoAgregarINDICE].SetActive(true);
        // The arrow-count widgets matter only for the orange arrow, so they are refreshed only
        // when it is selected.
        if (MarcoAgregarINDICE == 0) {
            if (flechas == 1) {
                ObjUNAflecha.SetActive(true);
                ObjDOSflechas.SetActive(false);
                Text1FlechaY2Flechas.text = String1Flecha;
            } else if (flechas == 2) {
                ObjUNAflecha.SetActive(false);
                ObjDOSflechas.SetActive(true);
                Text1FlechaY2Flechas.text = String2Flechas;
            }
        }
        #endregion
        Guardar();
    }

    /// <summary>
    /// Switches flechas between 1 and 2 and updates the widgets to match; any other value is left
    /// as it is. Either way the choice is saved.
    /// </summary>
    public void Boton2Flechas1Flecha() {
        if (flechas == 1) {
            flechas = 2;
            ObjUNAflecha.SetActive(false);
            ObjDOSflechas.SetActive(true);
            Text1FlechaY2Flechas.text = String2Flechas;
        } else if (flechas == 2) {
            flechas = 1;
            ObjUNAflecha.SetActive(true);
            ObjDOSflechas.SetActive(false);
            Text1FlechaY2Flechas.text = String1Flecha;
        }
        Guardar();
    }
    #endregion

    /// <summary>
    /// On the frame the left button goes down, in add or remove mode, casts a ray from the camera
    /// through the cursor, up to 50 units.
    /// </summary>
    private void Update() {
        if (Input.GetKeyDown(KeyCode.Mouse0)) {
            if (ModoActual != 0) {
                #region RaycastING
                Ray ray = camara.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 50f)) {
                    // While an arrow is pending, only a DestinoDeLaFlecha hit commits it; any
                    // other hit is ignored, so the pending state stays open.
                    if (VoyAColocarLaSegundaFlecha) {
                        if (hit.transform.gameObject.tag == "DestinoDeLaFlecha") {
                            #region COLOCE la ultima flecha Y restantes
                            // Stops the rotating preview so it cannot turn the icon after the
                            // chosen direction is applied.
                            CancelInvoke("GirarFlechaAnaranjada");
                            // The source square becomes occupied with obstacle 0 (orange arrow).
                            // The direction parsed from the clicked target's name becomes its
                            // rotation.
                            PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado = true;
                            PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo = 0;
                            PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].FlechaAnaranjadaRotacion = Convert.ToInt16(hit.transform.gameObject.name);
                            // Turns the source icon to the chosen direction, overriding wherever
                            // the preview left it.
                            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = GetComponent<VentanaTableroExtras>().RotacionesDeLasFlechasAnaranjadas[Convert.ToInt16(hit.transform.gameObject.name)];
                            // Shows the icons of all candidate destinations again, since the
                            // two-arrow preview keeps one of them hidden.
                            for (int i = 0; i < PosicionesDisponibles.Count; i++)
                                PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(PosicionesDisponibles[i]).gameObject.SetActive(true);
                            print("Toque: DestinoDeLaFlecha");
                            // Maps the chosen direction to a square index. For example, clicking
                            // the target named "2" takes PrefabCuadrados[2], the square probed to
                            // the right, and parses that square's name.
                            int indiceDestino = Convert.ToInt16(PrefabCuadrados[Convert.ToInt16(hit.transform.gameObject.name)].transform.gameObject.name);
                            if (flechas == 1) {
                                PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].TableroOcupado = false;
                                PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].Obstaculo = -1;
                                PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].FlechaAnaranjadaRotacion = 8;
                            } else {
                                PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].TableroOcupado = true;
                                PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].Obstaculo = 0;
                                int rotacionDestino = 0;
                                if(Convert.ToInt16(hit.transform.gameObject.name) == 0)
                                    rotacionDestino = 4;
                                else if(Convert.ToInt16(hit.transform.gameObject.name) == 1)
                                    rotacionDestino = 5;
                                else if(Convert.ToInt16(hit.transform.gameObject.name) == 2)
                                    rotacionDestino = 6;
                                else if(Convert.ToInt16(hit.transform.gameObject.name) == 3)
                                    rotacionDestino = 7;
                                else if(Convert.ToInt16(hit.transform.gameObject.name) == 4)
                                    rotacionDestino = 0;
                                else if(Convert.ToInt16(hit.transform.gameObject.name) == 5)
                                    rotacionDestino = 1;
                                else if(Convert.ToInt16(hit.transform.gameObject.name) == 6)
                                    rotacionDestino = 2;
                                else if(Convert.ToInt16(hit.transform.gameObject.name) == 7)
                                    rotacionDestino = 3;
                                PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].FlechaAnaranjadaRotacion = rotacionDestino;
                                // Gives the destination the orange arrow sprite and colour,
                                // rotated to the opposite direction.
                                PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(indiceDestino).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLos5Obstaculos[0];
                                PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(indiceDestino).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[0].ColorSeleccionado;
                                PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(indiceDestino).GetComponent<RectTransform>().localEulerAngles = GetComponent<VentanaTableroExtras>().RotacionesDeLasFlechasAnaranjadas[rotacionDestino];
                            }
                            // Closes the pending state: hides the markers and overlays, re-enables
                            // the arrow-count button and clears the flag so normal clicks resume.
                            DestinoUltimaFlechaContenedor.SetActive(false);
                            MarcoTransparenteDeArriba1.SetActive(false);
                            MarcoTransparenteDeArriba2.SetActive(false);
                            ObjBotonRevertir.SetActive(false);
                            BotonCambiarLaCantidadDeFlechas.interactable = true;
                            VoyAColocarLaSegundaFlecha = false;
                            #endregion
                        }
                    } else {
                        // With no pending arrow, only board squares respond. The square's name is
                        // its index and becomes the shared Indice.
                        if (hit.transform.gameObject.tag == "Cuadrado") {
                            Indice = Convert.ToInt16(hit.transform.gameObject.name);
                            if (ModoActual == 1) { // AGREGAR OBSTACULO
                                // Adding requires a free square; otherwise toast 1 is shown.
                                if (!PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado) { // El cuadrado NO esta ocupado
                                    if (MarcoAgregarINDICE == 0) { // Flecha anaranjada
                                                                   // si donde quiere colocar la flecha anaranjada no es: destino de otra flecha anaranjada, entonces puedo agregar otra flecha anaranjada.
                                        if (PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo != -1) { // obstaculo
                                            #region comprueben si tiene direcciones de destino disponibles
                                            print("Agregar: Flecha anaranjada");
                                            // Clears all probe results, with new arrays and lists,
                                            // so usable directions from a previously clicked
                                            // square are not carried over.
                                            PuedoColocarLaPrimeraFlechaAnaranjada = false;
                                            PrefabCuadrados = new GameObject[8];
                                            PrefabIconosDelTablero = new GameObject[8];
                                            PuedoPonerUnaFlechaAnaranjadaEnEstaDireccion = new bool[8];
                                            RotacionesDisponibles = new List<int>(0);
                                            PosicionesDisponibles = new List<int>(0);
                                            indiceRotacionDeLaPrimeraFlechaAnaranjada = -1;
                                            // Picks the marker colour by arrow count.
                                            CaminosDisponiblesParaElDestinoDeLaFlechaAnaranjada = flechas == 1 ? ColorFlechaFinal1 : ColorFlechaFinal2;
                                            // For each direction, hides both of its markers and
                                            // then probes it; the probe re-shows marker 8+i only
                                            // when that direction is usable.
                                            for (int i = 0; i < 8; i++) {
                                                DestinoUltimaFlechaContenedor.transform.GetChild(i).gameObject.SetActive(false);
                                                DestinoUltimaFlechaContenedor.transform.GetChild(i + 8).gameObject.SetActive(false);
                                                DescubrirAQuePosicionApuntaLaFlechaAnaranjada(i);
                                            }
                                            // At least one direction passed, so the two-click
                                            // placement begins.
                                            if (PuedoColocarLaPrimeraFlechaAnaranjada) { // PUEDO pintar la flecha anaranjada pqrq tiene un espacio disponible...
                                                MarcoTransparenteDeArriba1.SetActive(true);
                                                MarcoTransparenteDeArriba2.SetActive(true);
                                                ObjBotonRevertir.SetActive(true);
                                                BotonCambiarLaCantidadDeFlechas.interactable = false;
                                                // Only the icon changes here; the square's data is
                                                // written when the destination is clicked.
                                                PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLos5Obstaculos[0];
                                                PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[0].ColorSeleccionado;
                                                VoyAColocarLaSegundaFlecha = true;
                                                // Starts the preview at once with no delay and
                                                // repeats it every second, cycling through the
                                                // usable directions.
                                                InvokeRepeating("GirarFlechaAnaranjada", 0, 1f);
                                            } else { // NO tiene espacio disponible
                                                GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast3);
                                            }
                                            #endregion
                                        } else { // simbolo
                                            GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast2);
                                        }
                                    } else { // Otro
                                        // Obstacles 1 to 5 are placed in one click: the data is
                                        // marked occupied with the selected obstacle, and the icon
                                        // uses that obstacle's sprite and colour with no rotation.
                                        print("Agregar: Otro");
                                        PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado = true;
                                        PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo = MarcoAgregarINDICE;
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLos5Obstaculos[MarcoAgregarINDICE];
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[MarcoAgregarINDICE].ColorSeleccionado;
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                                    }
                                } else { // El cuadrado SI esta ocupado
                                    GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast1);
                                }
                            } else if (ModoActual == 2) { // QUITAR OBSTACULO
                                if (PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado) { // El cuadrado SI esta ocupado
                                    // An occupied square with obstacle 0 is an orange arrow, so
                                    // its destination is found by probing along its stored
                                    // rotation.
                                    if (PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo == 0) {
                                        print("ES UNA FLECHA ANARANJADA");
                                        int Rotacion = PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].FlechaAnaranjadaRotacion;
                                        // Keeps the lookup in range; a stored 8 probes direction
                                        // 7.
                                        Rotacion = Mathf.Clamp(Rotacion, 0, 7);
                                        ObjRaycast.position = PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(Indice).transform.position + Posiciones[Rotacion];
                                        Ray rayo = new Ray(ObjRaycast.position, Vector3.down);
                                        RaycastHit hit2;
                                        // If the probe does not reach a square, the data is left
                                        // unchanged, but the icon below is still reset.
                                        if (Physics.Raycast(rayo, out hit2, 4f)) {
                                            if (hit2.transform.tag == "Cuadrado") {
                                                int indiceDestino = Convert.ToInt16(hit2.transform.name);print("Toque el cuadrado: "+ indiceDestino);
                                                // The destination was written as a one-arrow
                                                // destination: both squares are cleared to free,
                                                // obstacle 0 and rotation 0.
                                                if (PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].Obstaculo == -1) {
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado = false;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo = 0;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].FlechaAnaranjadaRotacion = 0;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].TableroOcupado = false;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].Obstaculo = 0;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].FlechaAnaranjadaRotacion = 0;
                                                    print("-> & _");
                                                } else if (PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].Obstaculo == 0) {
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado = false;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo = -1;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].FlechaAnaranjadaRotacion = 8;
                                                    print("-> & <-");
                                                } else {
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado = false;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo = 0;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].FlechaAnaranjadaRotacion = 0;
                                                    PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[indiceDestino].FlechaAnaranjadaRotacion = 0;
                                                    print("-> & Otro obstaculo");
                                                }
                                            }
                                        }
                                    } else {
                                        // Any other obstacle is freed. A stored rotation of 8
                                        // restores Obstaculo -1, and anything else resets it to 0.
                                        PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].TableroOcupado = false;
                                        if (PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].FlechaAnaranjadaRotacion == 8) { // diamante
                                            PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo = -1;
                                        } else { // Observador, Bomba
                                            PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Indice].Obstaculo = 0;
                                        }
                                    }


                                    // Actualizar los datos y la imagen en la ventana!!

                                    bool EstaPosicionEsDiamantes=false;
                                    // Redraws the removed square's icon in its default look. With
                                    // diamonds on, every sixth index (0, 6, 12, …) shows the
                                    // diamond.
                                    if (GetComponent<VentanaTableroBoolDiamantes>().MostrarDiamantes) { // Si quiero diamantes
                                        EstaPosicionEsDiamantes = Indice % 6 == 0;
                                    } else {
                                        EstaPosicionEsDiamantes = false;
                                    }
                                    if (EstaPosicionEsDiamantes) { // Diamante
                                        print("EstaPosicionEsDiamantes = true");
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().SpriteDiamante;
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[9].ColorSeleccionado;
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                                    } else { // Todo lo demas...
                                        print("EstaPosicionEsDiamantes = false");
                                        // The default sprite is picked by the icon's tag, which
                                        // must parse as a number. Tag 1 gets colour Acceder[8] and
                                        // other tags Acceder[6], and the rotation comes from the
                                        // board's default Rotaciones for this index.
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLosIconosPorDefectoDelTablero[Convert.ToInt16(PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).tag)];
                                        if (Convert.ToInt16(PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).tag) == 1) { // Bomba
                                            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[8].ColorSeleccionado;
                                        } else { // Observador
                                            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[6].ColorSeleccionado;
                                        }
                                        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = GetComponent<VentanaTableroExtras>().RotacionesDeLosIconosPorDefectoDelTablero[PrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[Indice]];
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            } else { // Ninguno esta activado
                // Clicks with both modes off only log.
                print("No puedo agregar un obstaculo...");
            }
        }
    }

    /// <summary>
    /// Probes one direction from square Indice. It moves ObjRaycast by Posiciones[d] and casts 4
    /// units down. A hit square is usable only if it is free, not already marked as a destination
    /// (Obstaculo -1), and not index Indice-1 or Indice+1. For example, from square 7, squares 6
    /// and 8 are rejected even when they lie in the probed direction.
    /// </summary>
    private void DescubrirAQuePosicionApuntaLaFlechaAnaranjada(int direccionDeLaFlecha) {
        #region Flecha anaranjada(Calcular a que apunta)
        // Keeps the index within the eight-entry arrays.
        direccionDeLaFlecha = Mathf.Clamp(direccionDeLaFlecha, 0, 7);
        ObjRaycast.position = PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(Indice).transform.position + Posiciones[direccionDeLaFlecha];
        Ray ray = new Ray(ObjRaycast.position, Vector3.down);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 4f)) {
            if (hit.transform.tag == "Cuadrado") {
                // Quiero que mi destino de la flecha anaranjada no sea al cuadro anterior ni al siguiente
                if (!PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Convert.ToInt16(hit.transform.name)].TableroOcupado
                    && PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero[Convert.ToInt16(hit.transform.name)].Obstaculo != -1
                    && Convert.ToInt16(hit.transform.name) != Indice - 1
                    && Convert.ToInt16(hit.transform.name) != Indice + 1) {
                    // Shows the usable-direction marker and records the result. The direction and
                    // the square index are appended together, keeping the two lists aligned.
                    DestinoUltimaFlechaContenedor.transform.GetChild(direccionDeLaFlecha + 8).gameObject.SetActive(true);
                    RotacionesDisponibles.Add(direccionDeLaFlecha);
                    PosicionesDisponibles.Add(Convert.ToInt16(hit.transform.name));
                    PuedoColocarLaPrimeraFlechaAnaranjada = true;
                    PuedoPonerUnaFlechaAnaranjadaEnEstaDireccion[direccionDeLaFlecha] = true;
                    PrefabCuadrados[direccionDeLaFlecha] = hit.transform.gameObject;
                    PrefabIconosDelTablero[direccionDeLaFlecha] = PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Convert.ToInt16(hit.transform.name)).gameObject;
                } else {
                    PuedoPonerUnaFlechaAnaranjadaEnEstaDireccion[direccionDeLaFlecha] = false;
                }
            } else {
                // A miss or a non-square hit records nothing; the direction's flag stays false
                // from the fresh array.
                return;
            }
        } else {
            return;
        }
        #endregion
    }

    /// <summary>
    /// One preview tick: it advances the index and wraps at the list count. For example, with 3
    /// usable directions the index goes -1, 0, 1, 2, 0. The source icon is then turned to that
    /// direction and the marker container is placed on the source square.
    /// </summary>
    private void GirarFlechaAnaranjada() {
        print("Metodo: GirarFlechaAnaranjada");
        indiceRotacionDeLaPrimeraFlechaAnaranjada++;
        if (indiceRotacionDeLaPrimeraFlechaAnaranjada == RotacionesDisponibles.Count)
            indiceRotacionDeLaPrimeraFlechaAnaranjada = 0;
        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = GetComponent<VentanaTableroExtras>().RotacionesDeLasFlechasAnaranjadas[RotacionesDisponibles[indiceRotacionDeLaPrimeraFlechaAnaranjada]];

        DestinoUltimaFlechaContenedor.transform.position = PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(Indice).position;
        DestinoUltimaFlechaContenedor.SetActive(true);

        // Two arrows: clears all destination highlights and re-shows every candidate icon, then
        // hides the icon in the current direction and highlights that direction instead. Both are
        // indexed by the direction value taken from RotacionesDisponibles.
        if (flechas == 2) { // Cuando operas dos cuadrantes
            for (int i = 0; i < 8; i++) {
                DestinoUltimaFlechaContenedor.transform.GetChild(i).gameObject.SetActive(false);
                if (PrefabIconosDelTablero[i] != null) // Como no hay cuadrante en esa posicion, lo dejo o se activa...
                    PrefabIconosDelTablero[i].gameObject.SetActive(true);
            }
            PrefabIconosDelTablero[RotacionesDisponibles[indiceRotacionDeLaPrimeraFlechaAnaranjada]].gameObject.SetActive(false);
            DestinoUltimaFlechaContenedor.transform.GetChild(RotacionesDisponibles[indiceRotacionDeLaPrimeraFlechaAnaranjada]).gameObject.SetActive(true);
        }
        // With one usable direction there is nothing to cycle through, so the preview stops after
        // the first tick and stays on that direction.
        if (RotacionesDisponibles.Count == 1) {
            print("Se cancela el metodo: GirarFlechaAnaranjada, razón: solo hay 1 lugar de destino");
            CancelInvoke("GirarFlechaAnaranjada");
        }
    }
    #region Botones
    /// <summary>
    /// Cancels a pending arrow. No square data was written on the first click, so only visuals are
    /// restored. The candidate icon hidden by the preview is shown again, the source icon gets the
    /// same default look that removal uses, and the cycling and pending UI are closed.
    /// </summary>
    public void BotonRevertir() {
        PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(PosicionesDisponibles[indiceRotacionDeLaPrimeraFlechaAnaranjada]).gameObject.SetActive(true);
        DestinoUltimaFlechaContenedor.SetActive(false);
        if (GetComponent<VentanaTableroBoolDiamantes>().MostrarDiamantes && Indice % 6 == 0) {
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().SpriteDiamante;
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[9].ColorSeleccionado;
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
        } else if (Convert.ToInt16(PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).tag) == 1) {
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLosIconosPorDefectoDelTablero[Convert.ToInt16(PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).tag)];
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[8].ColorSeleccionado;
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = GetComponent<VentanaTableroExtras>().RotacionesDeLosIconosPorDefectoDelTablero[PrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[Indice]];
        } else {
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLosIconosPorDefectoDelTablero[Convert.ToInt16(PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).tag)];
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[6].ColorSeleccionado;
            PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaIconosDelTablero.transform.GetChild(Indice).GetComponent<RectTransform>().localEulerAngles = GetComponent<VentanaTableroExtras>().RotacionesDeLosIconosPorDefectoDelTablero[PrefabTablero.GetComponent<TableroValoresPorDefecto>().Rotaciones[Indice]];
        }
        CancelInvoke("GirarFlechaAnaranjada");
        MarcoTransparenteDeArriba1.SetActive(false);
        MarcoTransparenteDeArriba2.SetActive(false);
        ObjBotonRevertir.SetActive(false);
        BotonCambiarLaCantidadDeFlechas.interactable = true;
        VoyAColocarLaSegundaFlecha = false;
        print("Boton: Revertir");
    }
    /// <summary>
    /// Enters editing for the selected board: moves the camera to the editing pose for the current
    /// size, shows the board's name, and takes the board instance from TableroActualizarTablero for
    /// all later clicks.
    /// </summary>
    public void BOTONEDITAR() {
        camara.transform.position = EDITARCamaraPos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        camara.transform.eulerAngles = EDITARCamaraRot[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        TextoEditarTableroNombreDelTablero.text = GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio].TablerosCreados[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado].NombreDelTablero;
        PrefabTablero = GetComponent<TableroActualizarTablero>().PrefabTablero;
    }
    /// <summary>
    /// Shows the loading overlay and runs the save 0.1 s later, giving the overlay a chance to be
    /// drawn before the write.
    /// </summary>
    public void GuardarCambiosSi() {
        GetComponent<VentanaTablerosMiniVentanas>().VentanaNegraCargando.SetActive(true);
        Invoke("GuardarCambios", .1f);
    }
    private void GuardarCambios() {
        // Path: persistentDataPath/Tableros/Creados/{size}x{size}/{RutaDelTablero}.d. For example,
        // size index 5 gives a folder named "5x5". The same path is used for reloading in
        // RecargarTablero.
        PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Guardar(Application.persistentDataPath + "/Tableros/Creados/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "x" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio].TablerosCreados[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado].RutaDelTablero + ".d");
        print("Guarde en: " + Application.persistentDataPath + "/Tableros/Creados/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "x" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio].TablerosCreados[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado].RutaDelTablero + ".d");
        // After writing, returns the camera to the selection pose for the same size, refreshes the
        // colour data and hides the overlay.
        camara.transform.position = SELECCIONARCamaraPos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        camara.transform.eulerAngles = SELECCIONARCamaraRot[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        GetComponent<VentanaTableroEditarLosColoresDelTablero>().ActualizarAlmacenadorDeTodo("Cerrar editar tablero: Guardar cambios -> SISISI");
        GetComponent<VentanaTablerosMiniVentanas>().VentanaNegraCargando.SetActive(false);
    }
    /// <summary>
    /// Discards the edits by destroying the edited instance; the reload from the saved file runs
    /// 0.1 s later behind the loading overlay.
    /// </summary>
    public void GuardarCambiosNo() {
        camara.transform.position = SELECCIONARCamaraPos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        camara.transform.eulerAngles = SELECCIONARCamaraRot[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio];
        Destroy(GetComponent<TableroActualizarTablero>().PrefabTablero);
        GetComponent<VentanaTablerosMiniVentanas>().VentanaNegraCargando.SetActive(true);
        Invoke("RecargarTablero", .1f);
    }
    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so by the time this delayed call runs
    /// the discarded instance is gone. It builds a fresh board from the prefab for the current
    /// size, loads it from the same file path that saving uses, refreshes and activates it, updates
    /// the colour data and hides the overlay.
    /// </summary>
    private void RecargarTablero() {
        GetComponent<TableroActualizarTablero>().PrefabTablero = Instantiate(GetComponent<TableroActualizarTablero>().PrefabTableros[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio]);
        GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Cargar(Application.persistentDataPath + "/Tableros/Creados/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "x" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio].TablerosCreados[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado].RutaDelTablero + ".d");
        print("Cargue: " + Application.persistentDataPath + "/Tableros/Creados/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "x" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio + "/" + GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.datos[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.IndiceTamanio].TablerosCreados[GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().Datos.TableroSeleccionado].RutaDelTablero + ".d");
        GetComponent<TableroActualizarTablero>().Actualizar();
        GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);
        GetComponent<VentanaTableroEditarLosColoresDelTablero>().ActualizarAlmacenadorDeTodo("Cerrar editar tablero: Guardar cambios -> No");
        GetComponent<VentanaTablerosMiniVentanas>().VentanaNegraCargando.SetActive(false);
    }
    #endregion
}
