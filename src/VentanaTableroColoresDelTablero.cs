using UnityEngine;

public class VentanaTableroColoresDelTablero : MonoBehaviour
{
    // 0-5 = obstáculos, 6 = icono por defecto, 8 = icono por defecto (tag 1), 9 = diamante
    public ColorDelTablero[] Acceder = new ColorDelTablero[10];
}

[System.Serializable]
public class ColorDelTablero
{
    public Color ColorSeleccionado = Color.white;
}
