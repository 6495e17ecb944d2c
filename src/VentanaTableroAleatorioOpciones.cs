using UnityEngine;
using UnityEngine.UI;                       // GameObject/Selectable (UI) - Button
using System.Collections;                   //
using System.Collections.Generic;           // List
using System.Runtime.Serialization;         // Secuencita de D: (Datos especiales) - BinaryFormatter
using System.Runtime.Serialization.Formatters.Binary; // File
using System.IO;                            // File

/// <summary>
/// Options for random boards: which obstacles appear, how many of each, the total, and the arrow
/// mode. Every change is saved at once to a binary file.
/// </summary>
public class VentanaTableroAleatorioOpciones : MonoBehaviour
{
    public DatosDelJuego Datos;
    private string Ruta;

    public Text TextoObjGeneraran;
    [Range(1, 6)]
    public int ObstaculosActivados;
    public string TextoObstaculosQueSeGeneraran;

    public Text TextCantidadTotal;
    public string TextoCantidadTotal = "Cantidad total: ";

    public GameObject[] ObjFlechas = new GameObject[4];

    public Text[] TextTextosCantidad = new Text[5];
    public GameObject[] Botones = new GameObject[5];
    public GameObject[] BoolCheckMarks = new GameObject[5];
    public Color ColorDesactivado = Color.gray;
    [Header("TEXTOS TEXTOS TEXTOS")]
    public string[] TextosCantidad = new string[4];
    public string[] TextoFlechas = new string[4];
    // ==========================
    public string TextoToast1 = "Tiene que haber como mínimo un obstáculo seleccionado";

    public void ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente()
    {
        // Child 2 of the first button holds the arrow-mode label.
        Botones[0].transform.GetChild(2).GetComponent<Text>().text = TextoFlechas[Datos.ModoFlechas];


        for (int ii = 0; ii < 6; ii++)
        {
            // Each Cantidad value (0 to 3) indexes TextosCantidad, which has 4 entries.
            TextTextosCantidad[ii].text = TextosCantidad[Datos.MisDatos[ii].Cantidad];
        }

        // Hago una ventana en el centro con la cantidad de obstáculos activados
        TextoObjGeneraran.text = TextoObstaculosQueSeGeneraran + " (" + ObstaculosActivados + "/6)";
        TextCantidadTotal.text = TextoCantidadTotal + TextosCantidad[Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero];
    }

    /// <summary>
    /// Builds the whole window from the loaded data and recounts ObstaculosActivados, so the
    /// counter starts in step with the Mostrar flags.
    /// </summary>
    void Start()
    {
        // Doy la ruta de la ventana
        Ruta = Application.persistentDataPath + "/VentanaTableroAleatorioOpciones.d";

        // When there is no file, Datos keeps its inspector values and only the total is forced to
        // 2.
        Cargar();

        // El número Debug: (1 Cruz roja, 2 Tachada, 3 Neutral)
        ObjFlechas[1].SetActive(false);
        // ObjFlechas[0] is never touched here; modes run from 1 to 3.
        ObjFlechas[2].SetActive(false);
        ObjFlechas[3].SetActive(false);
        ObjFlechas[Datos.ModoFlechas].SetActive(true);
        Botones[0].transform.GetChild(2).GetComponent<Text>().text = TextoFlechas[Datos.ModoFlechas];

        // Hago una ventana en el centro con la cantidad de obstáculos activados
        ObstaculosActivados = 0;

        // Me recorro las cantidad de obstáculos
        for (int ii = 0; ii < 6; ii++)
        {
            // Si el obstáculo está habilitado
            if (Datos.MisDatos[ii].Mostrar == true)
            {
                // Activo la marca VERDE
                BoolCheckMarks[ii].SetActive(true);

                // Coloreo el botón apto y su texto
                Botones[ii].GetComponent<Image>().color = Color.white;
                // Child 0 is the label image and child 3 is the amount button. Child 1 is only
                // toggled for the first obstacle, the arrows.
                Botones[ii].transform.GetChild(0).GetComponent<Image>().color = Color.white;

                // Puedo apretar tanto el botón del texto, como el botón de flecha
                Botones[ii].transform.GetChild(3).GetComponent<Button>().interactable = true;

                // SI el indice es igual a 0 (Flechas)
                if(ii == 0)
                {
                    // Puedo apretar solo el botón del texto
                    Botones[ii].transform.GetChild(1).GetComponent<Button>().interactable = true;
                }

                // Counts the enabled obstacles shown as "(n/6)".
                ObstaculosActivados++;
            }
            else
            {
                // Desactivo la marca ROJA
                BoolCheckMarks[ii].SetActive(false);

                // Decoloreo el botón apto y su texto
                Botones[ii].GetComponent<Image>().color = ColorDesactivado;
                Botones[ii].transform.GetChild(0).GetComponent<Image>().color = ColorDesactivado;

                // Desactivo los botonse
                Botones[ii].transform.GetChild(3).GetComponent<Button>().interactable = false;

                // SI el indice es igual a 0 (Flechas)
                if (ii == 0)
                {
                    // Ya no puedo apretar el botón del texto
                    Botones[ii].transform.GetChild(1).GetComponent<Button>().interactable = false;
                }
            }

            // The amount label is refreshed whether or not the obstacle is enabled.
            TextTextosCantidad[ii].text = TextosCantidad[Datos.MisDatos[ii].Cantidad];
        }

        TextoObjGeneraran.text = TextoObstaculosQueSeGeneraran + " (" + ObstaculosActivados + "/6)";
        TextCantidadTotal.text = TextoCantidadTotal + TextosCantidad[Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero];
    }


    // Debug: me cambio la variable del modo flechas
    public void BotonFlechas()
    {
        // Cycles 1 → 2 → 3 → 1; the value 0 is never produced.
        Datos.ModoFlechas++;
        if (Datos.ModoFlechas == 4)
        {
            Datos.ModoFlechas = 1;
        }


        // El número (1 Cruz roja, 2 Tachada, 3 Neutral)
        ObjFlechas[1].SetActive(false);
        ObjFlechas[2].SetActive(false);
        ObjFlechas[3].SetActive(false);
        ObjFlechas[Datos.ModoFlechas].SetActive(true);
        Botones[0].transform.GetChild(2).GetComponent<Text>().text = TextoFlechas[Datos.ModoFlechas];

        Guardar();
    }

    // Debug: me cambio la variable del bool
    public void BotonCambiarMostrar(int Indice)
    {
        // Clamping stops a wrong index set on the button from reaching outside 0..5.
        Indice = Mathf.Clamp(Indice, 0, 5);

        // Me digo cuantos obstáculos habilité
        int Cantidad = 0;
        for (int ii = 0; ii < 6; ii++)
        {
            if (Datos.MisDatos[ii].Mostrar == true)
            {
                // The count is taken fresh from the data, not from ObstaculosActivados.
                Cantidad++;
            }
        }

        // El número debe ser mínimo 1 obstáculo habilitado
        if (Cantidad == 1 && Datos.MisDatos[Indice].Mostrar == true) // Si elijo el que está habilitado
        {
            // Debug: MENSAJE TOAST
            GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast1);

            // No hagas nada
            return;
        }

        // Reached only when the change leaves at least one obstacle enabled. Turning off the last
        // enabled one shows the toast and returns without saving.
        Datos.MisDatos[Indice].Mostrar = !Datos.MisDatos[Indice].Mostrar;

        // Guardo si puse habilitado o deshabilitado el booleano
        if (Datos.MisDatos[Indice].Mostrar == true)
        {
            // Activo la marca verde
            BoolCheckMarks[Indice].SetActive(true);

            // Colorear y puedo configurar el botón
            Botones[Indice].GetComponent<Image>().color = Color.white;
            Botones[Indice].transform.GetChild(0).GetComponent<Image>().color = Color.white;
            Botones[Indice].transform.GetChild(3).GetComponent<Button>().interactable = true;

            // SI el indice es igual a 0 (Flechas)
            if (Indice == 0)
            {
                // Puedo apretar su texto
                Botones[Indice].transform.GetChild(1).GetComponent<Button>().interactable = true;
            }

            // This is an incremental update, so ObstaculosActivados stays right only if Start has
            // already counted.
            ObstaculosActivados++;
        }
        else
        {
            // Desactivo la marca roja
            BoolCheckMarks[Indice].SetActive(false);

            // Decolorear y desactivo que puedo configurar los botones
            Botones[Indice].GetComponent<Image>().color = ColorDesactivado;
            Botones[Indice].transform.GetChild(0).GetComponent<Image>().color = ColorDesactivado;
            Botones[Indice].transform.GetChild(3).GetComponent<Button>().interactable = false;

            // SI el indice es igual a 0 (Flechas)
            if (Indice == 0)
            {
                // Ya no puedo apretar su texto
                Botones[Indice].transform.GetChild(1).GetComponent<Button>().interactable = false;
            }

            ObstaculosActivados--;
        }

        // Hago una ventana en el centro con la cantidad de obstáculos activados
        TextoObjGeneraran.text = TextoObstaculosQueSeGeneraran + " (" + ObstaculosActivados + "/6)";

        Guardar();
    }


    // Debug: me cambio la variable de la cantidad de obstáculos que se generarán
    public void BotonCambiarCantidad(int Indice)
    {
        Indice = Mathf.Clamp(Indice, 0, 5);

        // Cycles 0 → 1 → 2 → 3 → 0, matching the four texts in TextosCantidad.
        Datos.MisDatos[Indice].Cantidad++;
        if (Datos.MisDatos[Indice].Cantidad == 4)
        {
            Datos.MisDatos[Indice].Cantidad = 0;
        }

        TextTextosCantidad[Indice].text = TextosCantidad[Datos.MisDatos[Indice].Cantidad];

        Guardar();
    }

    // ---------------------------------------------------
    // ---------------------------------------------------

    public void Guardar()
    {
        BinaryFormatter Guardado = new BinaryFormatter();
        // Overwrites the previous file entirely.
        FileStream Ruta_Del_Archivo = File.Create(Ruta);

        Guardado.Serialize(Ruta_Del_Archivo, Datos);
        Ruta_Del_Archivo.Close();

        print("Guarde: VentanaTableroAleatorioOpciones");
    }

    public void Cargar()
    {
        // Pregunto si esta el documento creado
        if (File.Exists(Ruta))
        {
            BinaryFormatter Guardado = new BinaryFormatter();
            // Only the options types may be read back; anything else throws
            // SerializationException.
            Guardado.Binder = new EnlazadorTiposPermitidos(typeof(DatosDelJuego), typeof(xd), typeof(xd[]));
            FileStream Ruta_Del_Archivo = File.OpenRead(Ruta);

            // A file holding another root type leaves Datos null.
            try
            {
                Datos = Guardado.Deserialize(Ruta_Del_Archivo) as DatosDelJuego;
            }
            finally
            {
                Ruta_Del_Archivo.Close();
            }

            print("Cargue: VentanaTableroAleatorioOpciones");
        }
        else
        {
            print("(VentanaTableroAleatorioOpciones)No puedo cargar, falta guardar primero");

            // Default total on first run. The other fields keep the values set in the inspector.
            Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = 2;
        }
    }

    public void CambiarLaCantidadTotalDeObstaculos()
    {
        // Cycles 0 → 1 → 2 → 3 → 0, the same range as [Range(0,3)] on the field.
        Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero++;

        if(Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero == 4)
        {
            Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = 0;
        }

        TextCantidadTotal.text = TextoCantidadTotal + TextosCantidad[Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero];

        Guardar();
    }
}

// Guarda todo
[System.Serializable]
public class DatosDelJuego
{
    /// <summary>
    /// One entry per obstacle, indexed 0..5 in the same order as Botones and BoolCheckMarks.
    /// </summary>
    public xd[] MisDatos;
    [Range(1, 3)]
    // 1 Cruz roja, 2 Tachada, 3 Neutral
    public int ModoFlechas = 3;

    // Flechas and X = 0;
    // Pincho = 1;
    // Diamante = 2;
    // Cubo no caible = 3;

    [Range(0,3)]
    public int CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = 2;
}

// Datos individuales del modo del juego
[System.Serializable]
public class xd
{
    /// <summary>
    /// Settings for one obstacle: whether it is shown, and an amount from 0 to 3 that indexes
    /// TextosCantidad.
    /// </summary>
    public string NombreDelObstaculo;
    public bool Mostrar = true;
    [Range(0, 3)]
    // Flechas and X = 0;
    // Pincho = 1;
    // Diamante = 2;
    // Cubo no caible = 3;
    public int Cantidad = 2;
}
