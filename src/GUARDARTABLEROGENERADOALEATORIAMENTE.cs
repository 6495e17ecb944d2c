/*
 * Keeps an in-memory copy of the saved board list in Datos. Cargar reads that copy from the list
 * file. BotonGuardarTablero edits list N, where N is TAMANIODELTABLEROALEATORIO, and writes the
 * whole copy back over the same file. The board itself comes from the PrefabTablero of
 * TableroActualizarTablero and goes to its own file in the size's folder, while the list keeps
 * only its name and route. Cargar must have filled Datos before the button is pressed, since the
 * button does not reload it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End-of-game button of a random match: saves the match's random board as a new board of its size
/// in the board list (unique name "Aleatorio N" within that size, once per match).
/// </summary>
public class GUARDARTABLEROGENERADOALEATORIAMENTE : MonoBehaviour
{
    [Range(3, 10)]
    public int TAMANIODELTABLEROALEATORIO = 8;
    public DatosSeleccionarTablero Datos;
    public Text TextoBotonGuardarTablero;
    /// <summary>
    /// Set only after a full save. While it is true, the button just shows TextoYaSeGuardo.
    /// </summary>
    public bool YaSeGuardo;

    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoTextGuardarTablero = "Guardar tablero";
    public string TextoTextTableroGuardado = "Tablero guardado";
    public string TextoExitoSeGuardo = "¡Se guardó el tablero!";
    public string TextoYaSeGuardo = "Este tablero ya se guardó";
    public string TextoRutaInicial = "Aleatorio";
    public string TextoNombreDelTablero = "Nombre del tablero: ";
    public string TextoNombreRepetido = "Nombre repetido: ";
    public string TextoToast = "No encuentro la lista de tableros";

    // La lista de tableros del menú
    public void Cargar()
    {
        string Ruta = Application.persistentDataPath + "/VentanaAleatorioFalsoSelecTablero.d";
        if (File.Exists(Ruta))
        {
            BinaryFormatter Guardado = new BinaryFormatter();
            // Deserializing goes through EnlazadorTiposPermitidos with the six types the list file
            // holds. If the file is missing, Datos keeps whatever it held before.
            Guardado.Binder = new EnlazadorTiposPermitidos(
                typeof(DatosSeleccionarTablero), typeof(LosDatos), typeof(LosDatos[]),
                typeof(CMamutxD), typeof(CMamutxD[]), typeof(List<CMamutxD>));
            FileStream Ruta_Del_Archivo = File.OpenRead(Ruta);

            // The as cast leaves Datos null if the file's root object is of some other type.
            Datos = Guardado.Deserialize(Ruta_Del_Archivo) as DatosSeleccionarTablero;
            Ruta_Del_Archivo.Close();

            print("Cargue: GUARDARTABLEROGENERADOALEATORIAMENTE");
        }
        else
        {
            print("No puedo cargar la lista de tableros, no existe: " + Ruta);
        }
    }

    public void BotonGuardarTablero()
    {
        if (YaSeGuardo)
        {
            GetComponent<MensajeTOAST>().MandarMensajeToast(TextoYaSeGuardo);
            return;
        }
        string Ruta = Application.persistentDataPath + "/VentanaAleatorioFalsoSelecTablero.d";
        // This checks only that the file exists. The list used below is the Datos copy that Cargar
        // loaded.
        if (!File.Exists(Ruta))
        {
            GetComponent<MensajeTOAST>().MandarMensajeToast(TextoToast);
            return;
        }

        int N = TAMANIODELTABLEROALEATORIO;
        List<CMamutxD> Tableros = Datos.datos[N].TablerosCreados;
        string Carpeta = Application.persistentDataPath + "/Tableros/Creados/" + N + "x" + N + "/";

        // Nombre: "Aleatorio 1", "Aleatorio 2", ... el primero que no exista en este tamaño
        int Numero = 1;
        // Takes the lowest free number: with "Aleatorio 1" and "Aleatorio 3" already in size N, it
        // stops at 2.
        while (NombreRepetido(Tableros, TextoRutaInicial + " " + Numero))
        {
            print(TextoNombreRepetido + TextoRutaInicial + " " + Numero);
            Numero++;
        }
        string Nombre = TextoRutaInicial + " " + Numero;

        // Ruta: letras y números al azar que no exista
        string NuevaRuta = GenerarRuta();
        // Board files are named by route plus ".d" in the size's folder, so a clash is detected by
        // looking for that file.
        while (File.Exists(Carpeta + NuevaRuta + ".d"))
        {
            print("While: True");
            NuevaRuta = GenerarRuta();
        }

        // El tablero de la partida (el que se muestra) se guarda como un tablero nuevo
        GetComponent<TableroActualizarTablero>().PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>().Guardar(Carpeta + NuevaRuta + ".d");

        // El tablero que tenía seleccionado, para volver a encontrarlo después de ordenar
        string RutaSeleccionada = Datos.datos[Datos.IndiceTamanio].TablerosCreados[Datos.TableroSeleccionado].RutaDelTablero;

        // The entry stores the route without its folder or the ".d" extension.
        CMamutxD Nuevo = new CMamutxD();
        Nuevo.NombreDelTablero = Nombre;
        Nuevo.RutaDelTablero = NuevaRuta;
        Tableros.Add(Nuevo);

        // Ordenar alfabeticamente: las rutas siguen a los nombres
        string[] NombresTableros = new string[Tableros.Count];
        string[] RutasTableros = new string[Tableros.Count];
        for (int i = 0; i < Tableros.Count; i++)
        {
            NombresTableros[i] = Tableros[i].NombreDelTablero;
            RutasTableros[i] = Tableros[i].RutaDelTablero;
        }
        // Array.Sort orders the names and moves each route along with its name. Strings compare
        // character by character, so "Aleatorio 10" sorts before "Aleatorio 2".
        Array.Sort(NombresTableros, RutasTableros);
        for (int i = 0; i < Tableros.Count; i++)
        {
            Tableros[i].NombreDelTablero = NombresTableros[i];
            Tableros[i].RutaDelTablero = RutasTableros[i];
        }

        // Sorting reorders only list N. The selected index has to be found again only when the
        // selection lies in size N, and it is found by the route saved before sorting.
        if (Datos.IndiceTamanio == N)
        {
            for (int i = 0; i < Tableros.Count; i++)
            {
                if (Tableros[i].RutaDelTablero == RutaSeleccionada)
                {
                    Datos.TableroSeleccionado = i;
                    break;
                }
            }
        }

        // Guardo la lista de tableros
        BinaryFormatter Guardado = new BinaryFormatter();
        // File.Create overwrites the whole list file with Datos, including the other sizes' lists
        // as they were loaded.
        FileStream Ruta_Del_Archivo = File.Create(Ruta);
        Guardado.Serialize(Ruta_Del_Archivo, Datos);
        Ruta_Del_Archivo.Close();
        print("Guarde el tablero aleatorio: (" + N + "x" + N + ") " + Nombre + " -> " + NuevaRuta);

        // Reached only after both files were written, so an exception in an earlier step leaves
        // the button usable.
        YaSeGuardo = true;
        TextoBotonGuardarTablero.text = TextoTextTableroGuardado;
        GetComponent<MensajeTOAST>().MandarMensajeToast(TextoExitoSeGuardo + " " + TextoNombreDelTablero + Nombre + " (" + N + "x" + N + ")");
    }

    /// <summary>
    /// Exact, case-sensitive comparison against every name in the size's list.
    /// </summary>
    private bool NombreRepetido(List<CMamutxD> Tableros, string Nombre)
    {
        for (int i = 0; i < Tableros.Count; i++)
        {
            if (Tableros[i].NombreDelTablero == Nombre)
            {
                return true;
            }
        }
        return false;
    }

    // Como VentanaTablerosMiniVentanas: de 5 a 15 letras y números
    private string GenerarRuta()
    {
        const string chars = "ABCDEFGHIJKLMNOQRSTUVWXYZ1234567890abcdefghijklmnopqrstuvwxyz";
        string Ruta = "";
        // Unity's integer Random.Range excludes the maximum, so routes are 5 to 15 characters
        // long.
        int Largo = UnityEngine.Random.Range(5, 16);
        for (int i = 0; i < Largo; i++)
        {
            Ruta += chars[UnityEngine.Random.Range(0, chars.Length)];
        }
        return Ruta;
    }
}
