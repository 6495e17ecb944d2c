using UnityEngine;

public class BotonBase : MonoBehaviour
{
    // Botón título del tamaño (XxX) en la lista de tableros
    public GameObject ObjScripts;
    [Range(3, 12)]
    public int IndiceTamanio;
}
