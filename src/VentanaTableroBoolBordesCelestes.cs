using UnityEngine;

/// <summary>
/// Check box for the light-blue borders. The value is stored in PlayerPrefs as 1 or 0 under
/// "Mostrar bordes celestes".
/// </summary>
public class VentanaTableroBoolBordesCelestes : MonoBehaviour
{
    // ON o OFF - 1 o 0
    public bool MostrarBordesCelestes = false;
    public GameObject ObjCheckBoxMark;

    // ================================= ¡Yeah! Fantástico pa' las Playerprefs! =======================================                    

    // Método para mis playerprefs setearlo como booleano
    public void SetBool(string key, bool value)
    {
        // Debug: Playerprefs.setInt(nombre, 1 o 0) todo por culpa que playerprefs solo guarda int y float, saludos
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    // Método para mis playerprefs obtener el booleano
    private bool GetBool(string key, bool defaultValue)
    {
        // Debug: Me tengo que asegurar de que la key exista, y si existe me devuelve un booleano esa key
        if (PlayerPrefs.HasKey(key))
        {
            // 1 = true; 0 = false. El datos que va a vuelve un booleano es 0 o 1, y de eso depende el true o false del key
            return (PlayerPrefs.GetInt(key) == 1) ? true : false;
        }

        // Si no tengo key, devuelvo por defecto
        return defaultValue;
    }

    // ================================================================================================================

    // Al principio
    void Awake()
    {
        // Cargo mis datos guardados
        Cargar();
    }

    /// <summary>
    /// If the key is missing, the inspector value is kept. Any stored number other than 1 reads as
    /// false.
    /// </summary>
    private void Cargar()
    {
        // me almaceno el único valor del booleano
        MostrarBordesCelestes = GetBool("Mostrar bordes celestes", MostrarBordesCelestes);

        // Si mi bool es true
        if (MostrarBordesCelestes)
        {
            // Only the check mark is set on load; the board borders are changed only by the
            // button.
            ObjCheckBoxMark.SetActive(true);
        }
        else
        {
            ObjCheckBoxMark.SetActive(false);
        }
    }

    // --------------------------------

    public void BotonBoolBordesCelestes()
    {
        // Me cambio el valor del bool
        MostrarBordesCelestes = !MostrarBordesCelestes;

        // The board is updated before the new value is saved, so a failure in the board call skips
        // the save.
        if (MostrarBordesCelestes)
        {
            ObjCheckBoxMark.SetActive(true);

            // Ejecuto en tablero actualizar
            GetComponent<TableroActualizarTablero>().ActivarBordesCelestes();
        }
        else
        {
            ObjCheckBoxMark.SetActive(false);

            // Ejecuto en tablero actualizar
            GetComponent<TableroActualizarTablero>().DesactivarBordesCelestes();
        }


        // guardame como booleano el bool!
        SetBool("Mostrar bordes celestes", MostrarBordesCelestes);
    }
}
