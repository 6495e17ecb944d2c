using UnityEngine;

public class DiceCheckZone : MonoBehaviour
{
    // Un lugar por dado
    public int[] ResultadoDeCadaDado = new int[4];
    public bool[] DadosMoviendose = new bool[4];
}
