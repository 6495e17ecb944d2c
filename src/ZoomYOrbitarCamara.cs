using UnityEngine;

public class ZoomYOrbitarCamara : MonoBehaviour
{
    // Tamaño (NxN) del tablero que estoy mirando
    public int TamanioTableroxD;
    // Ángulos de la cámara: X = rotación Y, Y = rotación X
    public float currentX;
    public float currentY;
}
