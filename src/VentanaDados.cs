/*
 * Holds the dice window's label text, editable in the inspector.
 */
using UnityEngine;

public class VentanaDados : MonoBehaviour
{
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoDado = "Dado";
}
