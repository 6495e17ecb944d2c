using UnityEngine;

public class MaterialesDeCadaFicha : MonoBehaviour
{
    // Cada objeto tiene un Renderer que toma el color del jugador
    public GameObject[] ObjetosMaterialesDeEstaFicha;
}
