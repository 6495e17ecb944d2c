/*
 * Sets up who takes the first turn. ActualizarVentanaQuienComienza shows the window with one
 * coloured, labelled button per player taken from CargarJugadores on the same object, removes
 * spare buttons and schedules a first autosave. A button then calls
 * SeleccionarQuienComienzaPrimero, or SeleccionarAleatorio picks for the player. Either way the
 * turn is stored in ManagerJuego's data, the game saves again, and the AI starts at once if that
 * player is not human.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuienComienzaPrimero : MonoBehaviour
{
    public GameObject VentanaQuienComienzaPrimero;

    public GameObject[] Botonones = new GameObject[4];

    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoYo = "Yo";
    public string TextoComienza = "Comienza:";

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ActualizarVentanaQuienComienza()
    {
        VentanaQuienComienzaPrimero.SetActive(true);
        CargarJugadores CargadorDeJugadores = GetComponent<CargarJugadores>();

        // Button i mirrors player i, so the array needs at least as many entries as
        // CantidadDeJugadores.
        for (int i = 0; i < CargadorDeJugadores.CantidadDeJugadores; i++)
        {
            Botonones[i].GetComponent<Image>().color = CargadorDeJugadores.Jugadores[i].ColorDelJugador;

            if(CargadorDeJugadores.Jugadores[i].Humano)
            {
                Botonones[i].transform.GetChild(0).GetComponent<Text>().text = TextoYo;
            }
            else
            {
                Botonones[i].transform.GetChild(0).GetComponent<Text>().text = CargadorDeJugadores.TextoIA;
            }
        }

        // Buttons are destroyed rather than hidden: with 2 players buttons 2 and 3 go, and with 3
        // players only button 3 goes.
        if(CargadorDeJugadores.CantidadDeJugadores == 2)
        {
            Destroy(Botonones[2]);
            Destroy(Botonones[3]);
        }
        else if(CargadorDeJugadores.CantidadDeJugadores == 3)
        {
            Destroy(Botonones[3]);
        }

        // Invoke runs on scaled time, so the save with argument 1 waits 0.4 s of game time.
        Invoke("PrimerGuardadoAutomatico", 0.4f);
    }

    void PrimerGuardadoAutomatico()
    {
        GetComponent<ManagerJuego>().GuardarAutomaticamente(1);
    }


    public void SeleccionarQuienComienzaPrimero(int IndiceJugador)
    {
        // Clamping keeps any button index inside the four player slots.
        IndiceJugador = Mathf.Clamp(IndiceJugador, 0, 3);

        GetComponent<MensajeTOAST>().MandarMensajeToast(TextoComienza + " " + GetComponent<CargarJugadores>().Jugadores[IndiceJugador].NombreDelJugador);

        GetComponent<ManagerJuego>().Datos.TurnoDelJugador = IndiceJugador;
        GetComponent<CargarJugadores>().Jugadores[IndiceJugador].BotonJugarIA.gameObject.SetActive(true);

        GetComponent<ManagerJuego>().EjecutarLaCorutinaParpadearLaFicha();

        GetComponent<ManagerJuego>().GuardarAutomaticamente(2);

        // This reads back the turn just stored, so an AI starter plays without waiting for input.
        if (!GetComponent<CargarJugadores>().Jugadores[GetComponent<ManagerJuego>().Datos.TurnoDelJugador].Humano)
        {
            GetComponent<ManagerJuego>().JugarIADeManeraAutomatica();
        }
    }

    public void SeleccionarAleatorio()
    {
        // The integer Random.Range excludes its maximum, so with 3 players this yields 0, 1 or 2.
        SeleccionarQuienComienzaPrimero(Random.Range(0, GetComponent<CargarJugadores>().CantidadDeJugadores));
    }
}
