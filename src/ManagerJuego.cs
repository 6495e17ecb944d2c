using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved state of a match: whose turn it is, every player and die, and the camera pose.
/// </summary>
[System.Serializable]
public class MiKlase
{
    /// <summary>
    /// Index into DatosDeCadaJugador, so it must stay below that list's count.
    /// </summary>
    [Range(0, 3)]
    public int TurnoDelJugador;

    [Header("Datos de todos los jugadores (2-4)")]
    public List<CMojo> DatosDeCadaJugador;
    [Header("Datos de todos los dados (1-4)")]
    public List<CMarmota> DatosDeCadaDado;
    [Header("Solo para la Camara")]
    public float CamaraPosX;
    [Header("Solo para la Camara")]
    public float CamaraPosY;
    [Header("Solo para la Camara")]
    public float CamaraPosZ;

    public float CamaraRotX;
    public float CamaraRotY;
    public float CamaraRotZ;

    public int MODODEGUARDADO = 1;

    public int ResultadoDeLaSumaDeTodosLosDados = 1;
    [Header("SOLO: Si guardare un tablero que se genero aleatoriamente")]
    public int TamanioDelTableroGeneradoAleatoriamente = 3;
}
[System.Serializable]
public class CMojo
{
    /// <summary>
    /// Square index on the board; 99 is the last square of a 10x10 board.
    /// </summary>
    [Range(0, 99)]
    public int PosicionDelJugador;
    public bool CastigoStop;

    public float PosicionDeEstaFichaX;
    public float PosicionDeEstaFichaY;
    public float PosicionDeEstaFichaZ;
    public float RotacionDeEstaFichaX;
    public float RotacionDeEstaFichaY;
    public float RotacionDeEstaFichaZ;
}
[System.Serializable]
public class CMarmota
{
    public float PosicionDeEsteDadoX;
    public float PosicionDeEsteDadoY;
    public float PosicionDeEsteDadoZ;
    public float RotacionDeEsteDadoX;
    public float RotacionDeEsteDadoY;
    public float RotacionDeEsteDadoZ;
}
