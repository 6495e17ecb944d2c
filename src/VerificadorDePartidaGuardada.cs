/*
 * Holds only the text saying the saved game was deleted, set in the inspector.
 */
using UnityEngine;

public class VerificadorDePartidaGuardada : MonoBehaviour
{
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoSeBorroLaPartidaGuardada = "Se borró la partida guardada";
}
