using UnityEngine;

/// <summary>
/// Has no members, so attaching it adds no behaviour.
/// </summary>
public class ROTACIONLLOK : MonoBehaviour 
{
}//fin de la clase
