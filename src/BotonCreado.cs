using UnityEngine;
using UnityEngine.UI;

public class BotonCreado : MonoBehaviour
{
    // Botón de un tablero en la lista: su tamaño y su índice en la lista de ese tamaño
    public GameObject ObjScripts;
    [Range(3, 12)]
    public int IndiceTamanio;
    public int TableroSeleccionado;

    // Aprieto el tablero: lo selecciono y le paso el color marcado
    public void BotonSeleccionar()
    {
        VentanaTableroAleatorioFalsoSelecTablero S = ObjScripts.GetComponent<VentanaTableroAleatorioFalsoSelecTablero>();

        // Desmarco el botón anterior
        if (S.ObjBotonMarcado != null)
        {
            S.ObjBotonMarcado.GetComponent<Image>().color = Color.white;
            S.ObjBotonMarcado.transform.GetChild(1).GetComponent<Image>().color = Color.white;
            S.ObjBotonMarcado.transform.GetChild(2).GetComponent<Image>().color = Color.white;
        }

        S.Datos.IndiceTamanio = IndiceTamanio;
        S.Datos.TableroSeleccionado = TableroSeleccionado;

        // Marco este botón
        GetComponent<Image>().color = S.ColorBotonMarcado;
        transform.GetChild(1).GetComponent<Image>().color = S.ColorBotonMarcado;
        transform.GetChild(2).GetComponent<Image>().color = S.ColorBotonMarcado;
        S.ObjBotonMarcado = gameObject;

        print("Seleccione el tablero: (" + IndiceTamanio + "x" + IndiceTamanio + ") " + TableroSeleccionado);
    }

    // Hijo: editar nombre
    public void BotonCambiarNombre()
    {
        VentanaTablerosMiniVentanas M = ObjScripts.GetComponent<VentanaTablerosMiniVentanas>();
        M.IndiceTamanio = IndiceTamanio;
        M.TableroSeleccionado = TableroSeleccionado;
        M.AbrirVentanaCambiarNombre();
    }

    // Hijo: eliminar
    public void BotonEliminar()
    {
        VentanaTablerosMiniVentanas M = ObjScripts.GetComponent<VentanaTablerosMiniVentanas>();
        M.IndiceTamanio = IndiceTamanio;
        M.TableroSeleccionado = TableroSeleccionado;
        M.AbrirVentanaDeEliminarTablero();
    }
}
