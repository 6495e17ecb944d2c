/*
 * Labels each player as human or AI: on Start, and again when called after a manual language
 * change, each text gets TextoHumano or TextoIA.
 */
using UnityEngine;
using UnityEngine.UI;

public class VentanaJugadores : MonoBehaviour
{
    // Etiqueta Humano/IA de cada jugador
    public Text[] TextosHumanoIA;
    public bool[] Humanos;

    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoHumano = "Humano";
    public string TextoIA = "IA";

    void Start()
    {
        ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente();
    }

    public void ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente()
    {
        // Humanos needs at least as many entries as TextosHumanoIA, or the index throws.
        for (int i = 0; i < TextosHumanoIA.Length; i++)
        {
            if (Humanos[i])
            {
                TextosHumanoIA[i].text = TextoHumano;
            }
            else
            {
                TextosHumanoIA[i].text = TextoIA;
            }
        }
    }
}
