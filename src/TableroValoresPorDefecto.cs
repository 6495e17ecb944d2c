/*
 * Holds a board's settings, set in the inspector with no code of its own: parents of squares and
 * icons, the side N with N*N squares, random-board data and rotations.
 */
using System.Collections.Generic;
using UnityEngine;

public class TableroValoresPorDefecto : MonoBehaviour
{
    [Header("Hijos del tablero")]
    public GameObject PapaCuadrados;
    public GameObject PapaIconosDelTablero;
    [Header("Tamaño")]
    public int RaizCuadrada;          // N
    public int TamanioDeEsteTablero;  // N*N
    [Header("Tablero aleatorio")]
    public List<int> PosicionesDondeGenerareElNuevoTablero;
    public int[] PosicionDeLosDiamates;
    // Rotación del icono por defecto de cada cuadrado (0-3)
    public int[] Rotaciones;
    public GameObject BordesCelestes;
}
