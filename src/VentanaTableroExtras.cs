/*
 * Holds sprites and rotation vectors set in the inspector for board extras: a diamond, five
 * obstacles, five default icons with their rotations, and eight arrow rotations. Start and Update
 * are empty.
 */
using UnityEngine;
public class VentanaTableroExtras : MonoBehaviour
{
    [Header("Diamante")]
    public Sprite SpriteDiamante;
    [Header("Obstaculos")]
    public Sprite[] ImagenesDeLos5Obstaculos= new Sprite[5];
    [Header("Iconos por defecto")]
    public Vector3[] RotacionesDeLosIconosPorDefectoDelTablero = new Vector3[5];
    public Sprite[] ImagenesDeLosIconosPorDefectoDelTablero = new Sprite[5];
    [Header("Flecha anaranjada!")]
    public Vector3[] RotacionesDeLasFlechasAnaranjadas= new Vector3[8];

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
