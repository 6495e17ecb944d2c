/*
 * Keeps four text slots and, from the start button, loads the scene named "2Nivel".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlarVentanas : MonoBehaviour
{
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string[] Textos = new string[4];

    // Boton: comenzar a jugar
    public void BotonComenzarJuego()
    {
        SceneManager.LoadScene("2Nivel");
    }
}
