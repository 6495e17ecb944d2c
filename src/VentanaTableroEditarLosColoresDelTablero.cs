using UnityEngine;

public class VentanaTableroEditarLosColoresDelTablero : MonoBehaviour
{
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string[] Textos = new string[14];

    // Repinto el tablero que se muestra con los colores de VentanaTableroColoresDelTablero
    public void ActualizarAlmacenadorDeTodo(string motivo)
    {
        print(motivo);
        GetComponent<TableroActualizarTablero>().Actualizar();
    }
}
