/*
 * Paints the icon of every square of the shown board, PrefabTablero, from its saved DatosTablero.
 * Sprites and turns come from VentanaTableroExtras and colours from
 * VentanaTableroColoresDelTablero on the same object. Each square shows its obstacle first,
 * otherwise a diamond on a diamond square, otherwise its default icon. A diamond is marked in the
 * data as Obstaculo -1 with FlechaAnaranjadaRotacion 8, and QuitarDiamantes resets only squares
 * carrying that pair. Icons are reached by child index, so PapaIconosDelTablero's children must
 * follow square order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TableroActualizarTablero : MonoBehaviour
{
    // El tablero que se muestra
    public GameObject PrefabTablero;
    // Un prefab por tamaño (índice = N)
    public GameObject[] PrefabTableros = new GameObject[13];

    // Pinto todos los iconos del tablero desde sus datos
    public void Actualizar()
    {
        TableroValoresPorDefecto V = PrefabTablero.GetComponent<TableroValoresPorDefecto>();
        DatosDeCasilla[] D = PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero;
        // When these PlayerPrefs keys were never saved, diamonds default to shown (1) and cyan
        // borders to hidden (0).
        bool MostrarDiamantes = PlayerPrefs.GetInt("Mostrar diamantes", 1) == 1;
        bool MostrarBordesCelestes = PlayerPrefs.GetInt("Mostrar bordes celestes", 0) == 1;

        for (int i = 0; i < V.TamanioDeEsteTablero; i++)
        {
            if (D[i].TableroOcupado)
            {
                PintarObstaculo(V, i, D[i]);
            }
            else if (MostrarDiamantes && Array.IndexOf(V.PosicionDeLosDiamates, i) != -1)
            {
                // Writes the diamond marker into the board data itself, which QuitarDiamantes
                // later checks.
                D[i].Obstaculo = -1;
                D[i].FlechaAnaranjadaRotacion = 8;
                PintarDiamante(V, i);
            }
            else
            {
                PintarIconoPorDefecto(V, i);
            }
        }

        V.BordesCelestes.SetActive(MostrarBordesCelestes);
    }

    public void DestruirUltimoPrefab()
    {
        // Unity destroys the object at the end of the frame. PrefabTablero is not cleared here.
        Destroy(PrefabTablero);
    }

    // Los cuadrados de diamante libres se vuelven diamante
    public void AgregarDiamantes()
    {
        TableroValoresPorDefecto V = PrefabTablero.GetComponent<TableroValoresPorDefecto>();
        DatosDeCasilla[] D = PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero;

        for (int i = 0; i < V.PosicionDeLosDiamates.Length; i++)
        {
            int Casilla = V.PosicionDeLosDiamates[i];
            if (!D[Casilla].TableroOcupado)
            {
                D[Casilla].Obstaculo = -1;
                D[Casilla].FlechaAnaranjadaRotacion = 8;
                PintarDiamante(V, Casilla);
            }
        }
    }

    // Los diamantes libres vuelven a su icono por defecto
    public void QuitarDiamantes()
    {
        TableroValoresPorDefecto V = PrefabTablero.GetComponent<TableroValoresPorDefecto>();
        DatosDeCasilla[] D = PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Datos.DatosTablero;

        for (int i = 0; i < V.PosicionDeLosDiamates.Length; i++)
        {
            int Casilla = V.PosicionDeLosDiamates[i];
            // A free square with Obstaculo 0 and FlechaAnaranjadaRotacion 0 is skipped, so only
            // marked diamonds are reset to those values.
            if (!D[Casilla].TableroOcupado && D[Casilla].Obstaculo == -1 && D[Casilla].FlechaAnaranjadaRotacion == 8)
            {
                D[Casilla].Obstaculo = 0;
                D[Casilla].FlechaAnaranjadaRotacion = 0;
                PintarIconoPorDefecto(V, Casilla);
            }
        }
    }

    public void ActivarBordesCelestes()
    {
        PrefabTablero.GetComponent<TableroValoresPorDefecto>().BordesCelestes.SetActive(true);
    }

    public void DesactivarBordesCelestes()
    {
        PrefabTablero.GetComponent<TableroValoresPorDefecto>().BordesCelestes.SetActive(false);
    }

    // Obstáculo k: su imagen y color k; la flecha anaranjada (0) gira según su dirección
    private void PintarObstaculo(TableroValoresPorDefecto V, int Indice, DatosDeCasilla Casilla)
    {
        Transform Icono = V.PapaIconosDelTablero.transform.GetChild(Indice);
        // Obstaculo indexes both the sprite array and the colour array, so it must be within 0..5
        // here.
        Icono.GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLos5Obstaculos[Casilla.Obstaculo];
        Icono.GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[Casilla.Obstaculo].ColorSeleccionado;
        // Only obstacle 0, the orange arrow, turns. FlechaAnaranjadaRotacion 2 picks the third
        // entry, which RellenarExtras sets to -90 degrees about z.
        Icono.GetComponent<RectTransform>().localEulerAngles = Casilla.Obstaculo == 0 ? GetComponent<VentanaTableroExtras>().RotacionesDeLasFlechasAnaranjadas[Casilla.FlechaAnaranjadaRotacion] : Vector3.zero;
    }

    // Diamante: color 9, sin rotación
    private void PintarDiamante(TableroValoresPorDefecto V, int Indice)
    {
        Transform Icono = V.PapaIconosDelTablero.transform.GetChild(Indice);
        Icono.GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().SpriteDiamante;
        Icono.GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[9].ColorSeleccionado;
        Icono.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;
    }

    // Icono por defecto (según su tag): color 8 si el tag es "1", si no color 6
    private void PintarIconoPorDefecto(TableroValoresPorDefecto V, int Indice)
    {
        Transform Icono = V.PapaIconosDelTablero.transform.GetChild(Indice);
        // The tag is "0" or "1" on boards built by Tableros.Crear and is parsed to pick the
        // sprite. So tag "1", on every fifth square, uses sprite 1 and colour 8.
        Icono.GetComponent<Image>().sprite = GetComponent<VentanaTableroExtras>().ImagenesDeLosIconosPorDefectoDelTablero[Convert.ToInt16(Icono.tag)];
        Icono.GetComponent<Image>().color = GetComponent<VentanaTableroColoresDelTablero>().Acceder[Icono.tag == "1" ? 8 : 6].ColorSeleccionado;
        // V.Rotaciones indexes the default turns. On a 4x4 board from Tableros.Crear, square 5
        // lies on an odd row heading -x, so its value is 2 and it turns 90 degrees.
        Icono.GetComponent<RectTransform>().localEulerAngles = GetComponent<VentanaTableroExtras>().RotacionesDeLosIconosPorDefectoDelTablero[V.Rotaciones[Indice]];
    }
}
