// The menu scene "1Menu principal" as Unity loads it: the toast plug-in, one object "Scripts" with
// every menu script and the inspector values they read, the camera, and the small scripts.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class EscenaMenu
{
    public static void Registrar()
    {
        Host.RegisterScene("1Menu principal", Construir);
    }

    static void Construir()
    {
        // El plug-in primero: su Awake pone 'instance' antes de que otro lo use
        Arte.Objeto("AndroidDialogAndToast").AddComponent<AndroidDialogAndToastBinding>();

        GameObject s = Arte.Objeto("Scripts");
        Arte.Scripts = s;
        Idioma idioma = s.AddComponent<Idioma>();
        VentanaTablero ventanaTablero = s.AddComponent<VentanaTablero>();
        VentanaTableroAleatorioOpciones opciones = s.AddComponent<VentanaTableroAleatorioOpciones>();
        VentanaTableroAleatorioFalsoSelecTablero sel = s.AddComponent<VentanaTableroAleatorioFalsoSelecTablero>();
        VentanaTablerosMiniVentanas mini = s.AddComponent<VentanaTablerosMiniVentanas>();
        VentanaTableroEditarTablero editar = s.AddComponent<VentanaTableroEditarTablero>();
        VentanaTableroExtras extras = s.AddComponent<VentanaTableroExtras>();
        VentanaTableroColoresDelTablero colores = s.AddComponent<VentanaTableroColoresDelTablero>();
        s.AddComponent<VentanaTableroEditarLosColoresDelTablero>();
        VentanaTableroBoolDiamantes diamantes = s.AddComponent<VentanaTableroBoolDiamantes>();
        s.AddComponent<VentanaTableroBoolBordesCelestes>();
        TableroActualizarTablero actualizar = s.AddComponent<TableroActualizarTablero>();
        EditarVelocidad velocidad = s.AddComponent<EditarVelocidad>();
        VentanaJugadores jugadores = s.AddComponent<VentanaJugadores>();
        s.AddComponent<VentanaDados>();
        LimiteDelNombre limite = s.AddComponent<LimiteDelNombre>();
        ControlarVentanas controlar = s.AddComponent<ControlarVentanas>();
        s.AddComponent<VerificadorDePartidaGuardada>();
        ExtrillasToastAleatorioYDialogBoxDonar extrillas = s.AddComponent<ExtrillasToastAleatorioYDialogBoxDonar>();
        ManagerTutorialMarcosRojos tutorial = s.AddComponent<ManagerTutorialMarcosRojos>();
        s.AddComponent<MensajeTOAST>();
        s.AddComponent<IAPManager>();
        IAPkomhprar donar = s.AddComponent<IAPkomhprar>();
        Iappai iappai = s.AddComponent<Iappai>();

        // Idiomas: los textos fijos del lienzo (las líneas 0..42 del archivo)
        idioma.TextosIdiomas = new[] { Arte.Idioma("menu_es.txt"), Arte.Idioma("menu_en.txt") };
        idioma.CanvasTextos = new Text[43];
        for (int i = 0; i < 43; i++) idioma.CanvasTextos[i] = Arte.Texto("Texto " + i);
        iappai.TextosIdiomas = new[] { Arte.Idioma("tip_es.txt"), Arte.Idioma("tip_en.txt") };
        limite.TextosJugadorIdiomas = new[] { "Jugador", "Player" };
        mini.TextosMiTableroIdiomas = new[] { "Mi tablero ", "My board " };
        sel.TextosPredeterminadoDiferentesIdiomas = new[] { "Predeterminado", "Default" };

        // El tamaño del tablero aleatorio se ve en su ventana
        ventanaTablero.ObjVentanaAleatorioTrue = Arte.Objeto("VentanaAleatorioTrue");
        ventanaTablero.TextoXxX = Arte.Texto("TextoXxX", ventanaTablero.ObjVentanaAleatorioTrue.transform);

        // Opciones del tablero aleatorio: un botón por obstáculo (hijos 0 imagen, 1 botón del
        // texto, 2 texto del modo de flechas, 3 botón de la cantidad)
        opciones.Datos = Tableros.OpcionesPorDefecto();
        opciones.Botones = new GameObject[6];
        opciones.BoolCheckMarks = new GameObject[6];
        opciones.TextTextosCantidad = new Text[6];
        for (int i = 0; i < 6; i++)
        {
            Transform b = Arte.Imagen(Tableros.Obstaculos[i]).transform;
            Arte.Imagen("Imagen", b);
            Arte.Boton("BotonTexto", b);
            Arte.Texto("TextoFlechas", b);
            Transform cantidad = Arte.Boton("BotonCantidad", b).transform;
            opciones.Botones[i] = b.gameObject;
            opciones.TextTextosCantidad[i] = Arte.Texto("Cantidad", cantidad);
            opciones.BoolCheckMarks[i] = Arte.Objeto("Marca", b);
        }

        // Lista de tableros: 13 tamaños, "Predeterminado" en el 8x8 y seleccionado
        sel.Datos.datos = new LosDatos[13];
        for (int n = 0; n < 13; n++) sel.Datos.datos[n] = new LosDatos { TablerosCreados = new List<CMamutxD>() };
        sel.Datos.datos[8].TablerosCreados.Add(new CMamutxD { NombreDelTablero = "Predeterminado", RutaDelTablero = "Predeterminado" });
        sel.Datos.IndiceTamanio = 8;
        sel.Datos.TableroSeleccionado = 0;
        sel.Datos.AgregarTableroIndiceTamanio = 8;

        // Prefabs de la lista: cabecera de tamaño (0 tamaño, 1 cantidad) y botón de tablero
        // (0 nombre, 1 editar, 2 borrar: los pulsa el host con BotonCreado)
        Transform cabecera = Arte.Imagen("BotonTamanio").transform;
        cabecera.gameObject.AddComponent<BotonBase>();
        Arte.Texto("Tamanio", cabecera);
        Arte.Texto("Cantidad", cabecera);
        Transform boton = Arte.Imagen("BotonTablero").transform;
        boton.gameObject.AddComponent<BotonCreado>();
        Arte.Texto("Nombre", boton);
        Arte.Imagen("Editar", boton);
        Arte.Imagen("Borrar", boton);
        sel.PrefabBotones = new[] { Host.AsPrefab(cabecera.gameObject), Host.AsPrefab(boton.gameObject), null };

        // La ventana de la lista (cerrada): hasta 5 botones fijos en B, más con scroll en A
        GameObject lista = Arte.Objeto("MiniVentanaSelecTablero", null, false);
        mini.MiniVentanaSelecTablero = lista;
        sel.PanelAnchura = Arte.Objeto("PanelAnchura", lista.transform).GetComponent<RectTransform>();
        sel.ContenedorMenorIgualQue5 = Arte.Objeto("ContenedorMenorIgualQue5", lista.transform);
        sel.B = Arte.Objeto("B", sel.ContenedorMenorIgualQue5.transform).transform;
        sel.ContenedorMayorQue5 = Arte.Objeto("ContenedorMayorQue5", lista.transform, false);
        sel.MiScrollRect = sel.ContenedorMayorQue5.AddComponent<ScrollRect>();
        sel.A = Arte.Objeto("A", sel.ContenedorMayorQue5.transform).transform;
        sel.MiScrollBar = Arte.Objeto("MiScrollBar", lista.transform, false);
        sel.MiScrollBar.AddComponent<Scrollbar>();
        for (int i = 0; i < 5; i++) sel.Vector3MenorIgualQue5Posiciones[i] = new Vector3(0, 80 - 40 * i, 0);
        sel.ColorBotonMarcado = new Color(0.02f, 0.68f, 1f);

        // Mini ventanas (cerradas): agregar, cambiar nombre, eliminar, y la de "cargando"
        mini.VentanaNegraCargando = Arte.Objeto("VentanaNegraCargando", null, false);
        GameObject agregar = Arte.Objeto("MiniVentanaAgregarTablero", null, false);
        mini.ObjMiniVentanaAgregarTablero = agregar;
        mini.TextoXxX = Arte.Texto("TextoXxX", agregar.transform);
        mini.InputFieldAgregar = Arte.Objeto("InputFieldAgregar", agregar.transform).AddComponent<InputField>();
        mini.TextoAgregarNuevoTableroNombreRepetido = Arte.Texto("TextoAgregarNuevoTablero", agregar.transform);
        mini.BotonAgregar = Arte.Boton("BotonAgregar", agregar.transform);
        GameObject renombrar = Arte.Objeto("MiniVentanaCambiarNombre", null, false);
        mini.ObjMiniVentanaCambiarNombre = renombrar;
        mini.EntradaDeTexto = Arte.Objeto("EntradaDeTexto", renombrar.transform).AddComponent<InputField>();
        mini.TextoCambiarNombreYNombreRepetido = Arte.Texto("TextoCambiarNombre", renombrar.transform);
        mini.BotonVConfirmarNombre = Arte.Boton("BotonVConfirmarNombre", renombrar.transform);
        GameObject eliminar = Arte.Objeto("MiniVentanaEliminarTablero", null, false);
        mini.ObjMiniVentanaEliminarTablero = eliminar;
        mini.PanelEliminarTablero = Arte.Objeto("PanelEliminarTablero", eliminar.transform).GetComponent<RectTransform>();
        mini.TextoNombreDelTableroMasX = Arte.Texto("TextoNombreDelTablero", mini.PanelEliminarTablero);
        mini.V1 = Arte.Objeto("V1", eliminar.transform);
        mini.V2 = Arte.Objeto("V2", eliminar.transform);
        mini.col = new Color(0.02f, 0.68f, 1f);
        // Los eventos de los campos, como en el inspector
        mini.InputFieldAgregar.onValueChanged.AddListener(_ => mini.VerificarTextoAgregarTableroInputField());
        mini.InputFieldAgregar.onEndEdit.AddListener(_ => mini.VerificarSiElInputFieldDeAgregarVentanaEstaVacio());
        mini.EntradaDeTexto.onValueChanged.AddListener(_ => mini.VerificarInputField());
        mini.EntradaDeTexto.onEndEdit.AddListener(_ => mini.VerificarSiElInputFieldEstaVacio());

        // Editor del tablero: cámara mirando el tablero desde arriba, una pose por tamaño
        Camera camara = Arte.Objeto("Main Camera").AddComponent<Camera>();
        editar.camara = camara;
        for (int n = 0; n < 13; n++)
        {
            float centro = (n - 1) / 2f;
            Vector3 pos = new Vector3(centro, n + 4, centro - 0.36f * (n + 4));
            editar.SELECCIONARCamaraPos[n] = editar.EDITARCamaraPos[n] = pos;
            editar.SELECCIONARCamaraRot[n] = editar.EDITARCamaraRot[n] = new Vector3(70, 0, 0);
        }
        camara.transform.position = editar.SELECCIONARCamaraPos[8];
        camara.transform.eulerAngles = editar.SELECCIONARCamaraRot[8];
        editar.Posiciones = (Vector3[])Tableros.Direcciones.Clone();
        editar.colorBotonDesmarcado = Color.gray;
        editar.ColorFlechaFinal1 = new Color(1f, 0.5f, 0f);
        editar.ColorFlechaFinal2 = Color.yellow;
        editar.VentanaMasMarcado = Arte.Objeto("VentanaMasMarcado", null, false);
        editar.VentanaMenosMarcado = Arte.Objeto("VentanaMenosMarcado", null, false);
        editar.MarcoTransparenteDeArriba1 = Arte.Objeto("MarcoTransparenteDeArriba1", null, false);
        editar.MarcoTransparenteDeArriba2 = Arte.Objeto("MarcoTransparenteDeArriba2", null, false);
        editar.ObjBotonRevertir = Arte.Objeto("BotonRevertir", null, false);
        editar.Iconos = new GameObject[6];
        for (int i = 0; i < 6; i++) editar.Iconos[i] = Arte.Objeto("Icono " + Tableros.Obstaculos[i], null, false);
        // Destinos de la flecha anaranjada: 0..7 marcador de la dirección que se muestra, 8..15
        // resaltado de cada dirección posible; ambos se pueden tocar (con 1 flecha solo se ven
        // los resaltados), se llaman como su dirección y están encima de la casilla vecina
        GameObject destinos = Arte.Objeto("DestinoUltimaFlechaContenedor", null, false);
        editar.DestinoUltimaFlechaContenedor = destinos;
        for (int i = 0; i < 16; i++)
        {
            GameObject d = Arte.Objeto((i % 8).ToString(), destinos.transform);
            d.tag = "DestinoDeLaFlecha";
            d.transform.localPosition = new Vector3(Tableros.Direcciones[i % 8].x, 0.3f, Tableros.Direcciones[i % 8].z);
            d.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.2f, 0.8f);
        }

        Tableros.RellenarExtras(extras);
        Tableros.RellenarColores(colores);

        actualizar.PrefabTableros = Tableros.CrearPrefabs();
        diamantes.ObjVentanaCargando = Arte.Objeto("VentanaCargando", null, false);
        velocidad.FloatTimeScale = new[] { 0.25f, 0.5f, 0.75f, 1f, 1.5f, 2f, 3f, 4f, 5f };

        jugadores.Humanos = new[] { true, false, false, false };
        jugadores.TextosHumanoIA = new Text[4];
        for (int i = 0; i < 4; i++) jugadores.TextosHumanoIA[i] = Arte.Texto("HumanoIA " + i, null, jugadores.Humanos[i] ? "Humano" : "IA");
        extrillas.BoolCheckMark = Arte.Objeto("MarcaColorAleatorio", null, false);

        // Tutorial: los lugares de cada paso del marco rojo, cada uno bajo un panel
        tutorial.MarcoRojoVentanaTableroRectTransforms = Lugares("PanelTutorialTablero", 15);
        tutorial.EscalaVentanaTablero = new Vector2[15];
        for (int i = 0; i < 15; i++) tutorial.EscalaVentanaTablero[i] = new Vector2(160, 40);
        tutorial.MarcoRojo1RectTransforms = Lugares("PanelTutorialJugadores", 8);
        for (int i = 0; i < 8; i++) tutorial.Escala[i] = new Vector2(160, 40);

        donar.ObjVentanaDonar = Arte.Objeto("VentanaDonar", null, false);

        // Los scripts sueltos, en su propio objeto
        GameObject pruebas = Arte.Objeto("Pruebas");
        DetectaarNumeroInt numero = pruebas.AddComponent<DetectaarNumeroInt>();
        numero.NumeroInt = 20;
        numero.NumeroFloat = 20.5f;
        pruebas.AddComponent<Mathf0Y1Float>();
        DosMateriales dos = pruebas.AddComponent<DosMateriales>();
        dos.Obj = pruebas;
        dos.mat = Arte.Material("mat", Color.white);

        // El resto es arte: marcadores en blanco
        foreach (MonoBehaviour c in s.GetComponents<MonoBehaviour>()) Arte.Rellenar(c);
        // Lo que la escena deja vacío: lo ponen los scripts
        sel.ObjBotonMarcado = null;
        sel.DestinoDeLosPrefabsInstanciados = null;
        actualizar.PrefabTablero = null;
        editar.PrefabTablero = null;
        editar.PrefabCuadrados = new GameObject[8];
        editar.PrefabIconosDelTablero = new GameObject[8];

        // Botones con más de una acción en el inspector
        Arte.Botones.Clear();
        Arte.Botones["Comenzar"] = () =>
        {
            sel.BotonComenzarGuardarElIndiceDelTamanioDelTableroYElNombreDeLaRutaDelTablero();
            ManagerTutorialMarcosRojos t = s.GetComponent<ManagerTutorialMarcosRojos>();
            if (t != null) t.BotonComenzarSoloEjecutarEstoParaPasarAlTutorialTableroAleatorio();
            controlar.BotonComenzarJuego();
        };
        // La casilla "Aleatorio" de la paleta de colores: cambia su marca y avisa con el toast
        Arte.Botones["ColorAleatorio"] = () =>
        {
            extrillas.BoolCheckMark.SetActive(!extrillas.BoolCheckMark.activeSelf);
            extrillas.Limite2MensajesboolAleatorioTrue();
        };
    }

    // n lugares (RectTransform) bajo un mismo panel
    static RectTransform[] Lugares(string panel, int n)
    {
        Transform padre = Arte.Objeto(panel).transform;
        RectTransform[] lugares = new RectTransform[n];
        for (int i = 0; i < n; i++)
        {
            lugares[i] = Arte.Objeto("Paso " + i, padre).GetComponent<RectTransform>();
            lugares[i].localPosition = new Vector3(0, -40 * i, 0);
        }
        return lugares;
    }
}
