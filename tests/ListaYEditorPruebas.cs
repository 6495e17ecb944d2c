// Board list and board editor, driven through the menu scene as its buttons do.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a fresh game in the menu scene and calls the scripts' own button methods; saved
/// boards are checked as files under Juego.Datos.
/// </summary>
public class ListaYEditorPruebas
{
    /// <summary>
    /// These are looked up through Juego.S on every access and never cached, so after
    /// Juego.Reiniciar they return whatever S returns at that point.
    /// </summary>
    static VentanaTableroAleatorioFalsoSelecTablero Sel => Juego.S<VentanaTableroAleatorioFalsoSelecTablero>();
    static VentanaTablerosMiniVentanas Mini => Juego.S<VentanaTablerosMiniVentanas>();
    static VentanaTableroEditarTablero Editor => Juego.S<VentanaTableroEditarTablero>();
    /// <summary>
    /// The boards created at size n, from the selector's data.
    /// </summary>
    static List<CMamutxD> Lista(int n) => Sel.Datos.datos[n].TablerosCreados;
    /// <summary>
    /// Square data of the board now on screen, read through its TableroDatosQueSeGuardaran.
    /// </summary>
    static DatosDeCasilla[] Casillas => Juego.S<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero;

    static void Menu()
    {
        // Juego.Nuevo runs before the scene loads.
        Juego.Nuevo();
        Juego.Escena("1Menu principal");
    }

    static void Escribir(InputField campo, string texto)
    {
        // Setting text alone does not raise onEndEdit, and the add and rename windows are checked
        // through that event, so it is raised by hand with the same string.
        campo.text = texto;
        campo.onEndEdit.Invoke(texto);
    }

    // The add window's path: open, step the size, name, confirm
    static void Agregar(int pasos, string nombre)
    {
        // pasos counts steps from whatever size the window opens at; the asserts show -3 from 8x8
        // reaching 5x5, and three forward steps from 8x8 wrapping round to 3x3. A null name keeps
        // the suggested one.
        Mini.AbrirVentanaAgregarTablero();
        for (int i = 0; i < System.Math.Abs(pasos); i++) Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(pasos > 0 ? 1 : -1);
        if (nombre != null) Escribir(Mini.InputFieldAgregar, nombre);
        Mini.BotonVConfirmarAgregarTablero();
        Host.Run(0.3f);
    }

    // The list button of the board with that name (the list must be open)
    static BotonCreado Boton(string nombre)
    {
        // Only active rows count, so a renamed, deleted or hidden board gives null, which the
        // tests assert to show that it is gone.
        foreach (GameObject go in Host.SceneObjects)
        {
            BotonCreado b = go.GetComponent<BotonCreado>();
            if (b != null && go.activeInHierarchy && go.transform.GetChild(0).GetComponent<Text>().text == nombre) return b;
        }
        return null;
    }

    /// <summary>
    /// E.g. n = 7 and ruta "r" give Juego.Datos + "/Tableros/Creados/7x7/r.d".
    /// </summary>
    static string Archivo(int n, string ruta) => Juego.Datos + "/Tableros/Creados/" + n + "x" + n + "/" + ruta + ".d";

    static void Clic(Transform t)
    {
        // Clicks the screen point where the editor camera sees t, then runs for 0.1 s.
        Host.Click(Editor.camara.WorldToScreenPoint(t.position));
        Host.Run(0.1f);
    }

    /// <summary>
    /// Square n is child n of PapaCuadrados on the board now on screen.
    /// </summary>
    static void Casilla(int n) => Clic(Juego.S<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform.GetChild(n));

    // The destination marker d, or its highlight d + 8 when only that is on (1 arrow)
    static void Destino(int d)
    {
        Transform c = Editor.DestinoUltimaFlechaContenedor.transform;
        // Clicks marker d when it is active, otherwise the highlight at d + 8.
        Clic(c.GetChild(d).gameObject.activeInHierarchy ? c.GetChild(d) : c.GetChild(d + 8));
    }

    // A new board of 8x8 in the editor, add mode on
    static void EditarNuevo()
    {
        // Leaves an empty 8x8 board named "Editado" selected and open in the editor.
        Menu();
        Sel.AbrirVentanaSELECTABLERO();
        Agregar(0, "Editado");
        Editor.BOTONEDITAR();
        Editor.BotonBOOLAgregarObstaculo();
    }

    /// <summary>
    /// Adds a 5x5 board, checks the list rows, picks the default board, closes the list, then
    /// starts and restarts to check what was stored.
    /// </summary>
    [Fact]
    public void ListaEligeMuestraYGuardaElTablero()
    {
        Menu();
        Sel.AbrirVentanaSELECTABLERO();
        Agregar(-3, "Cinco");
        Sel.AbrirVentanaSELECTABLERO();
        Assert.True(Mini.MiniVentanaSelecTablero.activeSelf);
        Assert.True(Juego.Dijo("(5x5) Tablero seleccionado: 0"));
        // Rows 0 and 2 are size headers with their board counts, one 5x5 board and one 8x8 board,
        // each followed by its board rows.
        Assert.Equal(new[] { "5x5", "1", "8x8", "1" }, new[] {
            Sel.PrefabsInstanciados[0].transform.GetChild(0).GetComponent<Text>().text, Sel.PrefabsInstanciados[0].transform.GetChild(1).GetComponent<Text>().text,
            Sel.PrefabsInstanciados[2].transform.GetChild(0).GetComponent<Text>().text, Sel.PrefabsInstanciados[2].transform.GetChild(1).GetComponent<Text>().text });
        BotonCreado cinco = Boton("Cinco"), predeterminado = Boton("Predeterminado");
        // A created board's row shows child 1; the default board's row shows neither child 1 nor
        // child 2.
        Assert.True(cinco.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(predeterminado.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(predeterminado.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal(Sel.ColorBotonMarcado, cinco.GetComponent<Image>().color);

        predeterminado.BotonSeleccionar();
        Assert.Equal(Sel.ColorBotonMarcado, predeterminado.GetComponent<Image>().color);
        Assert.Equal(Color.white, cinco.GetComponent<Image>().color);
        Sel.CerrarVentanaSelecTablero();
        Host.Run(0.3f);
        GameObject tablero = Juego.S<TableroActualizarTablero>().PrefabTablero;
        Assert.Equal(8, tablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada);
        Assert.True(tablero.activeInHierarchy);
        // The camera moves to SELECCIONARCamaraPos at the index equal to the board size.
        Assert.Equal(Editor.SELECCIONARCamaraPos[8], Editor.camara.transform.position);
        // The edit button stays hidden while the default board is selected.
        Assert.False(Mini.BotonEditar.activeSelf);

        Sel.BotonComenzarGuardarElIndiceDelTamanioDelTableroYElNombreDeLaRutaDelTablero();
        Assert.Equal(8, PlayerPrefs.GetInt("DatosDatosIndiceTamanio"));
        Assert.Equal("Predeterminado", PlayerPrefs.GetString("DatosDatosTableroSeleccionado"));
        // After the restart, both the saved size index and the created board list come back.
        Juego.Reiniciar();
        Assert.Equal(8, Sel.Datos.IndiceTamanio);
        Assert.Equal("Cinco", Lista(5)[0].NombreDelTablero);
        Juego.SinExcepciones();
    }

    [Fact]
    public void AgregarCreaElTableroVacioYLoSelecciona()
    {
        Menu();
        Sel.AbrirVentanaSELECTABLERO();
        Mini.AbrirVentanaAgregarTablero();
        // The suggestion is "Mi tablero " followed by one more than the number of boards at that
        // size: 8x8 holds the default board, giving 2, while 7x7 holds none, giving 1.
        Assert.Equal("Mi tablero 2", Mini.InputFieldAgregar.text);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(-1);
        Assert.Equal("7x7", Mini.TextoXxX.text);
        Assert.Equal("Mi tablero 1", Mini.InputFieldAgregar.text);
        Mini.BotonVConfirmarAgregarTablero();
        Host.Run(0.3f);

        Assert.Equal("Mi tablero 1", Lista(7)[0].NombreDelTablero);
        // Confirming writes the new empty board's file under its size folder.
        Assert.True(File.Exists(Archivo(7, Lista(7)[0].RutaDelTablero)));
        Assert.Equal(7, Sel.Datos.IndiceTamanio);
        Assert.Equal(0, Sel.Datos.TableroSeleccionado);
        Assert.Equal(7, Juego.S<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada);
        // A created board, unlike the default one, shows the edit button.
        Assert.True(Mini.BotonEditar.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void RenombrarDesdeLaListaReordenaYMantieneLaSeleccion()
    {
        Menu();
        Sel.AbrirVentanaSELECTABLERO();
        Agregar(0, "Alfa");
        Sel.AbrirVentanaSELECTABLERO();
        Boton("Alfa").BotonCambiarNombre();
        Assert.Equal("Alfa", Mini.EntradaDeTexto.text);
        Escribir(Mini.EntradaDeTexto, "Zeta");
        Mini.BotonVConfirmarCambiarNombre();
        // One frame is enough for the rename to reach the list.
        Host.Step();

        // Boards stay in name order, so "Zeta" moves after "Predeterminado" and the selection
        // index follows it from 0 to 1.
        Assert.Equal(new[] { "Predeterminado", "Zeta" }, new[] { Lista(8)[0].NombreDelTablero, Lista(8)[1].NombreDelTablero });
        Assert.Equal(1, Sel.Datos.TableroSeleccionado);
        Assert.NotNull(Boton("Zeta"));
        Assert.Null(Boton("Alfa"));
        Assert.Equal(Sel.ColorBotonMarcado, Boton("Zeta").GetComponent<Image>().color);
        Juego.Reiniciar();
        Assert.Equal("Zeta", Lista(8)[1].NombreDelTablero);
        Juego.SinExcepciones();
    }

    [Fact]
    public void BorrarDesdeLaListaYDesdeElTableroMostrado()
    {
        Menu();
        Sel.AbrirVentanaSELECTABLERO();
        Agregar(-2, "Seis");
        string seis = Lista(6)[0].RutaDelTablero;
        Sel.AbrirVentanaSELECTABLERO();
        Boton("Seis").BotonEliminar();
        // The delete prompt shows the board's name followed by " [x]".
        Assert.Equal("Seis [x]", Mini.TextoNombreDelTableroMasX.text);
        Mini.BotonVConfirmarEliminarTablero();
        Host.Step();
        Assert.False(File.Exists(Archivo(6, seis)));
        Assert.Empty(Lista(6));
        Assert.Null(Boton("Seis"));
        // Deleting the selected 6x6 board sends the selection back to 8x8, index 0.
        Assert.Equal(8, Sel.Datos.IndiceTamanio);
        Assert.Equal(0, Sel.Datos.TableroSeleccionado);

        Agregar(3, "Nueve");
        string nueve = Lista(9)[0].RutaDelTablero;
        // This path deletes the board on screen rather than a list row.
        Mini.AbrirVentanaDeEliminarTableroEXTERNO();
        Assert.Equal("Nueve [x]", Mini.TextoNombreDelTableroMasX.text);
        Mini.BotonVConfirmarEliminarTableroEXTERNO();
        Host.Run(0.3f);
        Assert.False(File.Exists(Archivo(9, nueve)));
        Assert.Empty(Lista(9));
        Assert.Equal(8, Sel.Datos.IndiceTamanio);
        Assert.Equal("Predeterminado", Lista(8)[Sel.Datos.TableroSeleccionado].RutaDelTablero);
        Assert.Equal(8, Juego.S<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroValoresPorDefecto>().RaizCuadrada);
        // With the default board back on screen, the delete button is hidden.
        Assert.False(Mini.BotonBorrar.activeSelf);
        Juego.SinExcepciones();
    }

    [Fact]
    public void EditarPonerFlechaRevertirQuitarGuardarYDescartar()
    {
        EditarNuevo();
        string ruta = Archivo(8, Lista(8)[Sel.Datos.TableroSeleccionado].RutaDelTablero);
        Assert.Equal("Editado", Editor.TextoEditarTableroNombreDelTablero.text);
        Editor.BotonMasMarcadoANTERIORSIGUIENTEobstaculo(-1);
        // The marker wraps: one step back from the start gives 5, and two forward steps from there
        // give 1, so it runs over 0..5.
        Assert.Equal(5, Editor.MarcoAgregarINDICE);
        Assert.True(Editor.Iconos[5].activeSelf);
        Editor.BotonMasMarcadoANTERIORSIGUIENTEobstaculo(1);
        Editor.BotonMasMarcadoANTERIORSIGUIENTEobstaculo(1);
        Assert.Equal(1, Editor.MarcoAgregarINDICE);
        Casilla(3);
        Assert.True(Casillas[3].TableroOcupado);
        // Marker 1 writes obstacle 1 and marks the square occupied.
        Assert.Equal(1, Casillas[3].Obstaculo);

        // Orange arrow, two arrows: origin 20, then the destination up (27), pointing back
        Editor.BotonMasMarcadoANTERIORSIGUIENTEobstaculo(-1);
        Assert.Equal(2, Editor.flechas);
        Casilla(20);
        Assert.True(Editor.VoyAColocarLaSegundaFlecha);
        // While the second arrow is pending, the arrow-count button is disabled.
        Assert.False(Editor.BotonCambiarLaCantidadDeFlechas.interactable);
        Destino(0);
        Assert.False(Editor.VoyAColocarLaSegundaFlecha);
        // The origin 20 keeps obstacle 0 and rotation 0, while the target 27 gets rotation 4 and
        // is marked occupied.
        Assert.Equal(new[] { 0, 0, 0, 4 }, new[] { Casillas[20].Obstaculo, Casillas[20].FlechaAnaranjadaRotacion, Casillas[27].Obstaculo, Casillas[27].FlechaAnaranjadaRotacion });
        Assert.True(Casillas[27].TableroOcupado);

        // Revert a pending arrow: nothing written
        Casilla(35);
        Editor.BotonRevertir();
        Assert.False(Editor.VoyAColocarLaSegundaFlecha);
        Assert.False(Casillas[35].TableroOcupado);

        // Remove mode: the Stop goes
        Editor.BotonBOOLQuitarObstaculo();
        Casilla(3);
        Assert.False(Casillas[3].TableroOcupado);

        // Confirming the save writes the board's file; the restart then shows the arrow came back
        // from it.
        Editor.GuardarCambiosSi();
        Host.Run(0.3f);
        Assert.True(File.Exists(ruta));
        Juego.Reiniciar();
        Assert.True(Casillas[20].TableroOcupado);
        Assert.Equal(4, Casillas[27].FlechaAnaranjadaRotacion);

        // Discard: the board comes back from its file (shown once the list is closed)
        Sel.AbrirVentanaSELECTABLERO();
        Sel.CerrarVentanaSelecTablero();
        Host.Run(0.3f);
        Editor.BOTONEDITAR();
        Editor.BotonBOOLQuitarObstaculo();
        Casilla(20);
        Assert.False(Casillas[20].TableroOcupado);
        // Declining the changes reloads the board, so the removed arrow is back.
        Editor.GuardarCambiosNo();
        Host.Run(0.3f);
        Assert.True(Casillas[20].TableroOcupado);
        Juego.SinExcepciones();
    }

    [Fact]
    public void LaListaFijaHasta5FilasConScrollDespuesYEnOrdenDeNombre()
    {
        Menu();
        foreach (string nombre in new[] { "Delta", "Alfa", "Charlie" }) Agregar(0, nombre);
        Sel.AbrirVentanaSELECTABLERO();
        // Four boards at 8x8 plus their header make five rows, which still fit the fixed
        // container.
        Assert.Equal(5, Sel.PrefabsInstanciados.Count);
        Assert.True(Sel.ContenedorMenorIgualQue5.activeSelf);
        Assert.False(Sel.ContenedorMayorQue5.activeSelf);
        Assert.False(Sel.MiScrollBar.activeSelf);
        Assert.Equal(new Vector2(200, 195), Sel.PanelAnchura.sizeDelta);
        for (int i = 0; i < 5; i++)
        {
            Assert.Same(Sel.B, Sel.PrefabsInstanciados[i].transform.parent);
            Assert.Equal(Sel.Vector3MenorIgualQue5Posiciones[i], Sel.PrefabsInstanciados[i].transform.localPosition);
        }
        // Row 1 is "Alfa": board rows follow name order after the header.
        Assert.Equal("Alfa", Sel.PrefabsInstanciados[1].transform.GetChild(0).GetComponent<Text>().text);

        Agregar(0, "Beta");
        Sel.AbrirVentanaSELECTABLERO();
        Assert.Equal(6, Sel.PrefabsInstanciados.Count);
        Assert.False(Sel.ContenedorMenorIgualQue5.activeSelf);
        Assert.True(Sel.ContenedorMayorQue5.activeSelf);
        Assert.True(Sel.MiScrollBar.activeSelf);
        Assert.Same(Sel.MiScrollBar.GetComponent<Scrollbar>(), Sel.MiScrollRect.verticalScrollbar);
        // The panel is 200 wide without the scroll bar and 225 with it.
        Assert.Equal(new Vector2(225, 195), Sel.PanelAnchura.sizeDelta);
        Assert.Same(Sel.A, Sel.PrefabsInstanciados[5].transform.parent);
        Assert.Equal(new[] { "Alfa", "Beta", "Charlie", "Delta", "Predeterminado" }, Lista(8).ConvertAll(t => t.NombreDelTablero).ToArray());
        // Beta, the board just added, is selected at index 1 in name order.
        Assert.Equal(1, Sel.Datos.TableroSeleccionado);
        Assert.Equal(Sel.ColorBotonMarcado, Boton("Beta").GetComponent<Image>().color);
    }

    [Fact]
    public void NombreRepetidoBloqueaYNombreVacioSeRestauraConToast()
    {
        Menu();
        Agregar(0, "Uno");
        Agregar(0, "Dos");
        Mini.AbrirVentanaAgregarTablero();
        // Uno, Dos and the default board make three at 8x8, so the suggestion is 4.
        Assert.Equal("Mi tablero 4", Mini.InputFieldAgregar.text);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(1);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(1);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(1);
        // Three forward steps from 8x8 wrap to 3x3, where no boards exist and the suggestion goes
        // back to 1.
        Assert.Equal("3x3", Mini.TextoXxX.text);
        Assert.Equal("Mi tablero 1", Mini.InputFieldAgregar.text);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(-1);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(-1);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(-1);
        Assert.Equal("8x8", Mini.TextoXxX.text);
        Escribir(Mini.InputFieldAgregar, "Uno");
        // A name already used at this size disables the add button and shows TextoNombreRepetido.
        Assert.False(Mini.BotonAgregar.interactable);
        Assert.Equal(Mini.TextoNombreRepetido, Mini.TextoAgregarNuevoTableroNombreRepetido.text);
        // At 9x9 "Uno" is free, so the typed text is kept and the add button is enabled again.
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(1);
        Assert.Equal("Uno", Mini.InputFieldAgregar.text);
        Assert.True(Mini.BotonAgregar.interactable);
        Mini.BotonAnteriorSiguienteCambiarElTamanioDelTableroQueEstoyPorCrear(-1);
        // An empty name brings back the size's suggestion and raises TextoToast2.
        Escribir(Mini.InputFieldAgregar, "");
        Assert.Equal("Mi tablero 4", Mini.InputFieldAgregar.text);
        Assert.True(Mini.BotonAgregar.interactable);
        Assert.True(Juego.Dijo("[toast] " + Mini.TextoToast2));

        Sel.AbrirVentanaSELECTABLERO();
        Boton("Uno").BotonCambiarNombre();
        Escribir(Mini.EntradaDeTexto, "Dos");
        // When renaming, another board's name blocks the confirm button, the board's own name is
        // allowed, and an empty name restores the old one with TextoToast1.
        Assert.False(Mini.BotonVConfirmarNombre.interactable);
        Assert.Equal(Mini.TextoNombreRepetido, Mini.TextoCambiarNombreYNombreRepetido.text);
        Escribir(Mini.EntradaDeTexto, "Uno");
        Assert.True(Mini.BotonVConfirmarNombre.interactable);
        Escribir(Mini.EntradaDeTexto, "");
        Assert.Equal("Uno", Mini.EntradaDeTexto.text);
        Assert.True(Juego.Dijo("[toast] " + Mini.TextoToast1));
    }

    [Fact]
    public void BorrarCorreLaSeleccionOVuelveAlPredeterminado()
    {
        Menu();
        Agregar(0, "Alfa");
        Agregar(0, "Beta");
        Sel.AbrirVentanaSELECTABLERO();
        Boton("Beta").BotonSeleccionar();
        Boton("Alfa").BotonEliminar();
        Mini.BotonVConfirmarEliminarTablero();
        // Deleting Alfa, listed before the selected Beta, keeps Beta selected at its new index.
        Assert.Equal("Beta", Lista(8)[Sel.Datos.TableroSeleccionado].NombreDelTablero);

        Agregar(-3, "Cinco");
        Sel.AbrirVentanaSELECTABLERO();
        Boton("Cinco").BotonEliminar();
        Mini.BotonVConfirmarEliminarTablero();
        // Deleting the selected 5x5 board falls back to 8x8 at index 1, where Predeterminado sits
        // after Beta.
        Assert.Equal(8, Sel.Datos.IndiceTamanio);
        Assert.Equal(1, Sel.Datos.TableroSeleccionado);
        Assert.Equal("Predeterminado", Lista(8)[1].RutaDelTablero);
    }

    [Fact]
    public void ElEditorAvisaOcupadaSinDestinoYDestinoAjeno()
    {
        EditarNuevo();
        Editor.BotonBOOLAgregarObstaculo();
        // A second press turns add mode off (mode 0), so the click leaves the square free.
        Assert.Equal(0, Editor.ModoActual);
        Casilla(4);
        Assert.False(Casillas[4].TableroOcupado);
        Editor.BotonBOOLAgregarObstaculo();

        // 1 arrow: 20 points up to 27, which stays free as its target
        Editor.Boton2Flechas1Flecha();
        Casilla(20);
        Destino(0);
        // With one arrow, the target 27 gets obstacle -1 and rotation 8 but stays free.
        Assert.Equal(new[] { 0, 0, -1, 8 }, new[] { Casillas[20].Obstaculo, Casillas[20].FlechaAnaranjadaRotacion, Casillas[27].Obstaculo, Casillas[27].FlechaAnaranjadaRotacion });
        Assert.False(Casillas[27].TableroOcupado);
        // Clicking that target square raises TextoToast2 and starts no arrow.
        Casilla(27);
        Assert.True(Juego.Dijo("[toast] " + Editor.TextoToast2));
        Assert.False(Editor.VoyAColocarLaSegundaFlecha);

        // Corner 7: its only targets 8 and 9 taken by Stops
        Editor.BotonMasMarcadoANTERIORSIGUIENTEobstaculo(1);
        Casilla(8);
        Casilla(9);
        // Placing a Stop on a free square raises no TextoToast1; clicking the occupied 9 again
        // does.
        Assert.False(Juego.Dijo("[toast] " + Editor.TextoToast1));
        Casilla(9);
        Assert.True(Juego.Dijo("[toast] " + Editor.TextoToast1));
        Editor.BotonMasMarcadoANTERIORSIGUIENTEobstaculo(-1);
        // An arrow from 7 with every target taken raises TextoToast3 and leaves 7 free.
        Casilla(7);
        Assert.True(Juego.Dijo("[toast] " + Editor.TextoToast3));
        Assert.False(Casillas[7].TableroOcupado);
        Assert.False(Editor.VoyAColocarLaSegundaFlecha);

        // Removing the arrow frees both squares
        Editor.BotonBOOLQuitarObstaculo();
        Casilla(20);
        // Removing the origin clears obstacle and rotation on both squares.
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Casillas[20].Obstaculo, Casillas[20].FlechaAnaranjadaRotacion, Casillas[27].Obstaculo, Casillas[27].FlechaAnaranjadaRotacion });
        Assert.False(Casillas[20].TableroOcupado);
        Juego.SinExcepciones();
    }
}
