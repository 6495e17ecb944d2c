using UnityEngine;

/// <summary>
/// Check box for diamonds, stored in PlayerPrefs as 1 or 0 under "Mostrar diamantes". The default
/// is true when the key is missing.
/// </summary>
public class VentanaTableroBoolDiamantes : MonoBehaviour
{
    public GameObject ObjCheckBoxMark;
    // ON o OFF - 1 o 0
    public bool MostrarDiamantes = true;

    /// <summary>
    /// Loading panel shown while diamonds are added or removed.
    /// </summary>
    public GameObject ObjVentanaCargando;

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
    /// Only the check mark is set on load. Adding or removing diamonds on the board happens only
    /// through the button.
    /// </summary>
    private void Cargar()
    {
        // me almaceno el único valor del booleano
        MostrarDiamantes = GetBool("Mostrar diamantes", MostrarDiamantes);

        // Si mi bool es true
        if (MostrarDiamantes)
        {
            ObjCheckBoxMark.SetActive(true);
        }
        else
        {
            ObjCheckBoxMark.SetActive(false);
        }
    }

    // --------------------------------

    public void BotonBoolDiamantes()
    {
        // Debug: Hago mini ventanita
        ObjVentanaCargando.SetActive(true);
        // The delay lets the loading panel render before the heavier board update runs.
        Invoke("CambiarDiamantes", 0.1f);
    }

    /// <summary>
    /// Runs after the delay. It flips the flag, updates the board, saves, refreshes colours, and
    /// then hides the loading panel.
    /// </summary>
    void CambiarDiamantes()
    {
        // Me cambio el valor del bool
        MostrarDiamantes = !MostrarDiamantes;

        if (MostrarDiamantes)
        {
            ObjCheckBoxMark.SetActive(true);

            // Ejecuto en tablero actualizar
            GetComponent<TableroActualizarTablero>().AgregarDiamantes();
        }
        else
        {
            ObjCheckBoxMark.SetActive(false);

            // Ejecuto en tablero actualizar
            GetComponent<TableroActualizarTablero>().QuitarDiamantes();
        }

        // guardame como booleano el bool!
        SetBool("Mostrar diamantes", MostrarDiamantes);

        // Colours are refreshed after the diamonds change, so new diamonds get the current
        // colours.
        GetComponent<VentanaTableroEditarLosColoresDelTablero>().ActualizarAlmacenadorDeTodo("Boton diamante true/false");

        // The panel is hidden last. If a call above throws, it stays visible.
        ObjVentanaCargando.SetActive(false);
    }
}
