/*
 * Drives the pause, save-and-quit and new-game windows and the end-of-game buttons of the level
 * scene, using Escape and the Menu or M key. ModoVentana records the open window: 0 while playing,
 * 1 for pause, 2 for the save prompt and 3 for new game. Update routes Escape by that mode unless
 * the game has ended. Each exit disables this component, covers the screen, calls Azcios, and
 * loads the target scene 0.5 s later through Invoke. Every exit except saving also deletes the
 * saved-game folder.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;

public class VentanasPausaYReiniciar : MonoBehaviour
{
    public GameObject ObjAclararPantalla, ObjOscurecerPantalla;
    public bool TerminoElJuegoOEmpate;
    /// <summary>
    /// The window methods below and CambiarVariableModoVentana set this value; Update reads it to
    /// decide what Escape and Menu do.
    /// </summary>
    public int ModoVentana;

    public GameObject VentanaPausa, VentanaNuevaPartida, MiniVentanaGuardarPartida, MiniVentanaGuardarTableroAleatorio;

    /// <summary>
    /// This game speed is restored whenever a window closes, and Awake loads it from PlayerPrefs.
    /// </summary>
    public float IndiceVelocidad = 1;

    [Header("TEXTO TEXTO TEXTO")]
    public string TextoPartidaGuardada = "¡Partida guardada!";

    void Awake()
    {
        IndiceVelocidad = PlayerPrefs.GetFloat("VelocidadGUARDADAAA", 1);
        Time.timeScale = IndiceVelocidad;

        ObjAclararPantalla.SetActive(true);
        // Invoke uses scaled time, so with a stored speed of 2 the fade cover goes after 0.25 s of
        // real time.
        Invoke("QuitarAclararPantalla", 0.5f);
    }
    private void QuitarAclararPantalla()
    {
        Destroy(ObjAclararPantalla);
        // Enabling the component lets Update start handling keys.
        enabled = true;
        print("Paso medio segundo xd");
    }

    // Start is called before the first frame update
    void Start()
    {

    }
    public void CambiarVariableModoVentana(int Modo)
    {
        ModoVentana = Modo;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // After the game ends, Escape closes the random-board save prompt if it is open.
            // Otherwise it leaves for the menu and deletes the saved game.
            if(TerminoElJuegoOEmpate)
            {
                if(MiniVentanaGuardarTableroAleatorio.activeSelf)
                {
                    MiniVentanaGuardarTableroAleatorio.SetActive(false);
                }
                else
                {
                    ObjOscurecerPantalla.SetActive(true);
                    // Disabling the component stops Update, so key presses are ignored during the
                    // 0.5 s before the scene loads.
                    enabled = false;
                    GetComponent<Azcios>().DestruirAnuncio();
                    Invoke("IrAlMenu", 0.5f);

                    if (Directory.Exists(Application.persistentDataPath + "/Partida guardada"))
                    {
                        Directory.Delete(Application.persistentDataPath + "/Partida guardada", true);
                        print("Partida borrada!!!!!");
                    }
                }


            }
            else
            {
                // Escape steps back one level: play goes to pause, pause resumes, the save prompt
                // returns to pause, and the new-game window returns to play.
                if (ModoVentana == 0)
                {
                    PausarJuego();
                }
                else if (ModoVentana == 1)
                {
                    ReanudarJuego();
                }
                else if (ModoVentana == 2)
                {
                    DesactivarVentanaGuardarPartida();
                }
                else if(ModoVentana == 3)
                {

                    DesactivarVentanaNuevaPartida();
                }
                

            }
        }

        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.M))
        {
            if (TerminoElJuegoOEmpate)
            {
                return;
            }
            else 
            {
                // The Menu key opens the new-game window only from normal play, and closes it only
                // when it is the open window.
                if (ModoVentana == 0)
                {
                    ActivarVentanaNuevaPartida();
                }
                else
                {
                    if(VentanaNuevaPartida.activeSelf)
                    {
                        DesactivarVentanaNuevaPartida();
                    }
                }
            }
        }
    }

    public void PausarJuego()
    {
        GetComponent<Azcios>().MostrarAnuncio();
        VentanaPausa.SetActive(true);
        ModoVentana = 1;
        print("Juego pausado");

        // Scale 0 freezes scaled time, so Invoke calls wait until the speed is restored.
        Time.timeScale = 0;
    }
    public void ReanudarJuego()
    {
        Time.timeScale = IndiceVelocidad;
        VentanaPausa.SetActive(false);
        ModoVentana = 0;
        print("Juego reanudado");
        GetComponent<Azcios>().OcultarAnuncio();
    }


    public void DesactivarVentanaGuardarPartida()
    {
        MiniVentanaGuardarPartida.SetActive(false);
        // The mode returns to 1 because the save prompt is opened from the pause window.
        ModoVentana = 1;
    }

    public void ActivarVentanaNuevaPartida()
    {
        ModoVentana = 3;
        VentanaNuevaPartida.SetActive(true);
        Time.timeScale = 0;
    }
    public void DesactivarVentanaNuevaPartida()
    {
        Time.timeScale = IndiceVelocidad;
        ModoVentana = 0;
        VentanaNuevaPartida.SetActive(false);
    }
    void IrAlMenu()
    {
        SceneManager.LoadScene("1Menu principal");
    }
    void ReiniciarNivel()
    {
        SceneManager.LoadScene("2Nivel");
    }
    public void BOTONVentanaGANADOREMPATEMenu()
    {
        GetComponent<Azcios>().DestruirAnuncio();
        ObjOscurecerPantalla.SetActive(true);
        enabled = false;
        Invoke("IrAlMenu", 0.5f);

        if (Directory.Exists(Application.persistentDataPath + "/Partida guardada"))
        {
            Directory.Delete(Application.persistentDataPath + "/Partida guardada", true);
            print("Partida borrada!!!!!");
        }
    }
    public void BOTONVentanaGANADOREMPATEReiniciar()
    {
        GetComponent<Azcios>().DestruirAnuncio();
        ObjOscurecerPantalla.SetActive(true);
        enabled = false;
        Invoke("ReiniciarNivel", 0.5f);

        if (Directory.Exists(Application.persistentDataPath + "/Partida guardada"))
        {
            Directory.Delete(Application.persistentDataPath + "/Partida guardada", true);
            print("Partida borrada!!!!!");
        }
    }
    public void BOTONVentanaPausaMenu()
    {
        // Leaving from pause first asks about saving; the two answer buttons below complete the
        // exit.
        MiniVentanaGuardarPartida.SetActive(true);
        ModoVentana = 2;
        
    }
    public void BOTONVentanaPausaContinuar()
    {
        ReanudarJuego();
    }

    public void BotonGUARDARPARTIDASi()
    {
        GetComponent<MensajeTOAST>().MandarMensajeToast(TextoPartidaGuardada);

        enabled = false;
        // Restoring the speed lets the 0.5 s Invoke fire, since pausing set the scale to 0.
        Time.timeScale = IndiceVelocidad;

        print("BotonGUARDARPARTIDASi");
        ObjOscurecerPantalla.SetActive(true);
        GetComponent<Azcios>().DestruirAnuncio();
        // This exit keeps the saved-game folder, unlike the others.
        Invoke("IrAlMenu", 0.5f);
    }
    public void BotonGUARDARPARTIDANo()
    {
        enabled = false;
        Time.timeScale = IndiceVelocidad;
        print("BotonGUARDARPARTIDANo");
        ObjOscurecerPantalla.SetActive(true);
        GetComponent<Azcios>().DestruirAnuncio();
        Invoke("IrAlMenu", 0.5f);

        if (Directory.Exists(Application.persistentDataPath + "/Partida guardada"))
        {
            Directory.Delete(Application.persistentDataPath + "/Partida guardada", true);
            print("Partida borrada!!!!!");
        }
    }
    public void BotonNuevaPartidaSi()
    {
        enabled = false;
        // The speed is restored for the same reason as in the save buttons, because this window
        // also sets the scale to 0.
        Time.timeScale = IndiceVelocidad;
        print("Boton nueva partida Si");
        ObjOscurecerPantalla.SetActive(true);
        GetComponent<Azcios>().DestruirAnuncio();
        Invoke("ReiniciarNivel", 0.5f);

        if (Directory.Exists(Application.persistentDataPath + "/Partida guardada"))
        {
            Directory.Delete(Application.persistentDataPath + "/Partida guardada", true);
            print("Partida borrada!!!!!");
        }
    }



}
