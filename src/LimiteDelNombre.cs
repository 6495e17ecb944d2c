/*
 * Holds only text: the player label, its per-language versions and four toast error messages.
 */
using UnityEngine;

public class LimiteDelNombre : MonoBehaviour
{
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoJugador = "Jugador";
    // 0 = Español, 1 = Inglés
    public string[] TextosJugadorIdiomas = new string[2];
    public string[] TextosToastError = new string[4];
}
