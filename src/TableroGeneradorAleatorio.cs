/*
 * Builds a random obstacle layout on the board prefab held by Scripttableroactualizartablero.
 * CargarTodo must run before Generar because it reads the option data from a binary file in
 * persistent storage and two flags from PlayerPrefs. Generar then turns the shown obstacle types
 * into a work list with quotas and removes reserved squares from the prefab's free-square list. It
 * picks a total count from the size option and spends it square by square into B's per-square
 * data. Orange arrows come first and take two squares each; their targets are found by raycasting
 * from the start square along the eight offsets in Posiciones.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class TableroGeneradorAleatorio : MonoBehaviour
{
    public DatosDelJuego Datos;
    string Ruta;

    /// <summary>
    /// These are the free squares left after the reserved ones are removed, and every count range
    /// in Generar scales with this number.
    /// </summary>
    public int CantidadDeCuadradosVacios;

    //Esto determinara de cuantos cuadrados ocupados quiero el tablero
    public int CantidadTotalDeObstaculosQueSeGeneraranEnElTablero;

    public TableroActualizarTablero Scripttableroactualizartablero;
    public TableroValoresPorDefecto A;
    public TableroDatosQueSeGuardaran B;

    [Header("Actualizar la cantidad especifica que se generara")]
    public ObstaculosPorGenerar CantidadDeObstaculos;


    [Header("Solo: flechas anaranjadas")]
    public List<GameObject> ObjetosDePapaCuadradosQueLeQuiteSuTagDeCuadrado;
    public bool SeGeneraranLasFlechasAnaranjadas;
    /// <summary>
    /// This list and the next run in parallel: entry k here is a direction index from 0 to 7, and
    /// entry k of the next is the square that direction reaches. Both are rebuilt for each arrow
    /// start.
    /// </summary>
    public List<int> IntIndiceRotacionDeLaFlechaAnaranjada;
    public List<int> IntCasillaSeleccionadaEnBaseALaRotacionDeLaFlechaAnaranajada;

    /// <summary>
    /// This counts arrow starts that had no valid target. When it reaches 2, the arrow phase ends.
    /// </summary>
    public int DejarDePonerFlechasAnaranjadas;

    /// <summary>
    /// These are the square indices of the current arrow's start and end, shared by the raycast
    /// helper and the marking helper.
    /// </summary>
    public int INDICEFlechaInicial, INDICEFlechaFinal;

    public Transform ObjRaycast;

    [Header("TRUE = No generar los obstaculos en estas casillas")]
    public bool MostrarDiamantes = true, MostrarFlechaRoja = true;

    /// <summary>
    /// There is one world-space offset per arrow direction. It is added to the start square's
    /// position to aim the downward raycast.
    /// </summary>
    public Vector3[] Posiciones = new Vector3[8];
    
    public void CargarTodo()
    {
        Cargar();
        
        // A missing PlayerPrefs key leaves the inspector value in place.
        MostrarDiamantes = GetBool("Mostrar diamantes", MostrarDiamantes);
        MostrarFlechaRoja = GetBool("Mostrar flecha roja", MostrarFlechaRoja);
    }
    public void Cargar()
    {
        Ruta = Application.persistentDataPath + "/VentanaTableroAleatorioOpciones.d";

        if (File.Exists(Ruta))
        {
            BinaryFormatter formatter = new BinaryFormatter();

            FileStream Stream = File.OpenRead(Ruta);

            try
            {
                // The "as" cast yields null if the file holds another type. The finally block
                // closes the stream even when deserialising throws.
                Datos = formatter.Deserialize(Stream) as DatosDelJuego;
            }
            finally
            {
                Stream.Close();
            }
            print("Cargue: VentanaTableroAleatorioOpciones");
            
        }
        else
        {
            print("(VentanaTableroAleatorioOpciones)No puedo cargar, falta guardar primero");
            // With no file, the inspector's Datos is kept and only its count option is set to 2,
            // which is the quarter-to-half range in Generar.
            Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = 2;

        }
    }

    private bool GetBool(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Only a stored 1 reads as true; any other integer reads as false.
            return PlayerPrefs.GetInt(key) == 1 ? true : false;
        }

        return defaultValue;
    }

    public void Generar()
    {
        // Both components come from the prefab, so generation writes into the prefab's own lists
        // and data.
        A = Scripttableroactualizartablero.PrefabTablero.GetComponent<TableroValoresPorDefecto>();
        B = Scripttableroactualizartablero.PrefabTablero.GetComponent<TableroDatosQueSeGuardaran>();


        // Six obstacle types are checked, and each shown one joins the work list with its index.
        // Type 0, the orange arrow, is added first whenever it is shown, so later code finds its
        // quota at position 0.
        for (int i = 0; i < 6; i++)
        {
            if(i == 0 && Datos.MisDatos[0].Mostrar)
            {
                SeGeneraranLasFlechasAnaranjadas = true;
                print("SI GENERARE FLECHAS ANARANJADAS");
            }

            if (Datos.MisDatos[i].Mostrar)
            {
                ObstaculoPorGenerar NuevoObstaculo = new ObstaculoPorGenerar();
                NuevoObstaculo.NombreDelObstaculo = Datos.MisDatos[i].NombreDelObstaculo;
                NuevoObstaculo.IndiceObstaculo = i;
                CantidadDeObstaculos.datosss.Add(NuevoObstaculo);
            }
        }
        // Remove takes a value, not a position, so the first square (0) and the last square (size
        // − 1) leave the free list wherever they sit in it.
        A.PosicionesDondeGenerareElNuevoTablero.Remove(0);
        A.PosicionesDondeGenerareElNuevoTablero.Remove(A.TamanioDeEsteTablero - 1);

        // Child 1 of the square parent stays clear when the red arrow is shown. Untagging it also
        // hides it from the arrow raycast.
        if (MostrarFlechaRoja)
        {
            A.PapaCuadrados.transform.GetChild(1).tag = "Untagged";
            ObjetosDePapaCuadradosQueLeQuiteSuTagDeCuadrado.Add(A.PapaCuadrados.transform.GetChild(1).gameObject);

            A.PosicionesDondeGenerareElNuevoTablero.Remove(1);
        }

        if (MostrarDiamantes)
        {
            for (int i = 0; i < A.PosicionDeLosDiamates.Length; i++)
            {
                A.PapaCuadrados.transform.GetChild(A.PosicionDeLosDiamates[i]).tag = "Untagged";
                ObjetosDePapaCuadradosQueLeQuiteSuTagDeCuadrado.Add(A.PapaCuadrados.transform.GetChild(A.PosicionDeLosDiamates[i]).gameObject);

                A.PosicionesDondeGenerareElNuevoTablero.Remove(A.PosicionDeLosDiamates[i]);
            }
        }

        CantidadDeCuadradosVacios = A.PosicionesDondeGenerareElNuevoTablero.Count;

        // The integer Random.Range excludes its maximum. With 40 free squares, option 0 gives 1 to
        // 29, option 1 gives 1 to 9, option 2 gives 10 to 19, and any other option gives 20 to 29.
        if (Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero == 0)
        {
            CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = Random.Range(1, CantidadDeCuadradosVacios - CantidadDeCuadradosVacios / 4);
        }
        else if (Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero == 1)
        {
            CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = Random.Range(1, CantidadDeCuadradosVacios / 4);
        }
        else if (Datos.CantidadTotalDeObstaculosQueSeGeneraranEnElTablero == 2)
        {
            CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = Random.Range(CantidadDeCuadradosVacios / 4, CantidadDeCuadradosVacios / 2);
        }
        else
        {
            CantidadTotalDeObstaculosQueSeGeneraranEnElTablero = Random.Range(CantidadDeCuadradosVacios / 2, CantidadDeCuadradosVacios - CantidadDeCuadradosVacios / 4);
        }

        // This is the average share per type, rounded down. For example, a total of 20 over 4
        // types gives 5.
        int Division = CantidadTotalDeObstaculosQueSeGeneraranEnElTablero / CantidadDeObstaculos.datosss.Count;
        print("DIVISION: " + Division);

        // Each type's own quantity option sets its quota around that share. With a share of 5,
        // option 0 gives 1 to 6, option 1 gives 1, option 2 gives 2 to 4, and any other option
        // gives 5 or 6.
        for (int i = 0; i < CantidadDeObstaculos.datosss.Count; i++)
        {
            if (Datos.MisDatos[CantidadDeObstaculos.datosss[i].IndiceObstaculo].Cantidad == 0)
            {
                CantidadDeObstaculos.datosss[i].CantidadDeObstaculosQueGenerare = Random.Range(1, Division + Division / 2);
            }
            else if (Datos.MisDatos[CantidadDeObstaculos.datosss[i].IndiceObstaculo].Cantidad == 1)
            {
                CantidadDeObstaculos.datosss[i].CantidadDeObstaculosQueGenerare = Random.Range(1, Division / 2);
            }
            else if (Datos.MisDatos[CantidadDeObstaculos.datosss[i].IndiceObstaculo].Cantidad == 2)
            {
                CantidadDeObstaculos.datosss[i].CantidadDeObstaculosQueGenerare = Random.Range(Division / 2, Division);
            }
            else
            {
                CantidadDeObstaculos.datosss[i].CantidadDeObstaculosQueGenerare = Random.Range(Division, Division + Division / 2);
            }
        }

        // Each pass places one arrow pair or one obstacle, so the loop count is an upper bound. It
        // can end early once every type's quota has run out or no free square is left.
        for (int i = 0; i < CantidadTotalDeObstaculosQueSeGeneraranEnElTablero; i++)
        {

            if (CantidadTotalDeObstaculosQueSeGeneraranEnElTablero == 0 || CantidadDeObstaculos.datosss.Count == 0 || A.PosicionesDondeGenerareElNuevoTablero.Count == 0)
            {

                print("TERMINE DE GENERAR LOS TABLEROS");
                break;
            }
            if (SeGeneraranLasFlechasAnaranjadas)
            {
                // The start square is drawn from the free list. A failed start is not removed from
                // it, so the same square can be drawn again.
                int IndiceCasillaAleatoria = Random.Range(0, A.PosicionesDondeGenerareElNuevoTablero.Count);
                INDICEFlechaInicial = A.PosicionesDondeGenerareElNuevoTablero[IndiceCasillaAleatoria];

                IntIndiceRotacionDeLaFlechaAnaranjada = new List<int>();
                IntCasillaSeleccionadaEnBaseALaRotacionDeLaFlechaAnaranajada = new List<int>();
                // Each direction that passes the raycast test adds one entry to both parallel
                // lists.
                for (int direccion = 0; direccion < 8; direccion++)
                {
                    DescubrirAQuePosicionApuntaLaFlechaAnaranjada(direccion);
                }

                if(IntIndiceRotacionDeLaFlechaAnaranjada.Count == 0)
                {
                    DejarDePonerFlechasAnaranjadas++;
                    print("No se puede colocar la flecha anranjada aquí, sus 8 lados estan ocupados");
                }
                else
                {
                    // With one candidate the random draw is skipped. Either way, the same index
                    // selects the direction and its target square.
                    int IndiceDireccionAleatoria = 0;
                    if (IntIndiceRotacionDeLaFlechaAnaranjada.Count == 1)
                    {
                        IndiceDireccionAleatoria = 0;
                        INDICEFlechaFinal = IntCasillaSeleccionadaEnBaseALaRotacionDeLaFlechaAnaranajada[0];
                    }
                    else
                    {
                        IndiceDireccionAleatoria = Random.Range(0, IntIndiceRotacionDeLaFlechaAnaranjada.Count);
                        INDICEFlechaFinal = IntCasillaSeleccionadaEnBaseALaRotacionDeLaFlechaAnaranajada[IndiceDireccionAleatoria];
                    }


                    B.Datos.DatosTablero[INDICEFlechaInicial].TableroOcupado = true;
                    // Obstacle index 0 is the index the arrow type has in MisDatos.
                    B.Datos.DatosTablero[INDICEFlechaInicial].Obstaculo = 0;
                    B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion = IntIndiceRotacionDeLaFlechaAnaranjada[IndiceDireccionAleatoria];


                    MarcarLaFlechaFinalOElDestinoDeLaFlechaInicial();
                }

                // The arrow phase ends once the arrow quota at position 0 is spent or two starts
                // have failed. Removing entry 0 hands the remaining passes to the other types.
                if (CantidadDeObstaculos.datosss[0].CantidadDeObstaculosQueGenerare < 1 || DejarDePonerFlechasAnaranjadas == 2)
                {
                    SeGeneraranLasFlechasAnaranjadas = false;
                    CantidadDeObstaculos.datosss.RemoveAt(0);
                    print("Termine de colocar la ultima flecha anaranjada");
                }
            }
            else
            {

                // The type and the square are drawn independently. The square then leaves the free
                // list, so no square gets two obstacles.
                int IndiceTipoAleatorio = Random.Range(0, CantidadDeObstaculos.datosss.Count);
                int IndiceCasillaAleatoria = Random.Range(0, A.PosicionesDondeGenerareElNuevoTablero.Count);

                B.Datos.DatosTablero[A.PosicionesDondeGenerareElNuevoTablero[IndiceCasillaAleatoria]].TableroOcupado = true;
                B.Datos.DatosTablero[A.PosicionesDondeGenerareElNuevoTablero[IndiceCasillaAleatoria]].Obstaculo = CantidadDeObstaculos.datosss[IndiceTipoAleatorio].IndiceObstaculo;

                CantidadDeObstaculos.datosss[IndiceTipoAleatorio].CantidadDeObstaculosQueGenerare--;
                A.PosicionesDondeGenerareElNuevoTablero.RemoveAt(IndiceCasillaAleatoria);

                // A spent type leaves the work list, so later draws only pick types that still
                // have quota.
                if (CantidadDeObstaculos.datosss[IndiceTipoAleatorio].CantidadDeObstaculosQueGenerare < 1)
                {
                    CantidadDeObstaculos.datosss.RemoveAt(IndiceTipoAleatorio);
                }






            }
        }

        // This restores the tag on every square untagged earlier, so all board squares are found
        // by tag again.
        for (int i = 0; i < ObjetosDePapaCuadradosQueLeQuiteSuTagDeCuadrado.Count; i++)
        {
            ObjetosDePapaCuadradosQueLeQuiteSuTagDeCuadrado[i].gameObject.tag = "Cuadrado";
        }
    }

    void DescubrirAQuePosicionApuntaLaFlechaAnaranjada(int direccionDeLaFlecha)
    {
        direccionDeLaFlecha = Mathf.Clamp(direccionDeLaFlecha, 0, 7);
        // The ray starts at the start square shifted by the chosen offset. It is cast straight
        // down for 4 units, and a hit square's name is parsed as its index into the board data.
        ObjRaycast.position = (A.PapaCuadrados.transform.GetChild(INDICEFlechaInicial).transform.position + Posiciones[direccionDeLaFlecha]);

        Ray r = new Ray(ObjRaycast.position, Vector3.down);
        RaycastHit h;

        // A target must be a tagged, free square that is not marked -1 and is still in the free
        // list, so never the first or last square. It must also not sit at the start index ±1,
        // which keeps the end off the start's neighbours in index order.
        if (Physics.Raycast(r, out h, 4) && h.transform.tag == "Cuadrado" && !B.Datos.DatosTablero[System.Convert.ToInt16(h.transform.name)].TableroOcupado && B.Datos.DatosTablero[System.Convert.ToInt16(h.transform.name)].Obstaculo != -1 && A.PosicionesDondeGenerareElNuevoTablero.Contains(System.Convert.ToInt16(h.transform.name)) && System.Convert.ToInt16(h.transform.name) != INDICEFlechaInicial - 1 && System.Convert.ToInt16(h.transform.name) != INDICEFlechaInicial + 1)
        {

            IntIndiceRotacionDeLaFlechaAnaranjada.Add(direccionDeLaFlecha);
            IntCasillaSeleccionadaEnBaseALaRotacionDeLaFlechaAnaranajada.Add(System.Convert.ToInt16(h.transform.name));



        }
    }

    void MarcarLaFlechaFinalOElDestinoDeLaFlechaInicial()
    {
        bool Invertido = false;

        if(Datos.ModoFlechas == 1)
        {
            Invertido = false;
        }
        else if (Datos.ModoFlechas == 2)
        {
            Invertido = true;
        }
        else
        {
            // Random.Range(1, 5) gives 1 to 4, so in any mode other than 1 or 2 the end becomes a
            // reverse arrow three times in four.
            int r = Random.Range(1, 5);

            if (r < 4)
            {
                Invertido = true;
            }
            else
            {
                Invertido = false;
            }
        }

        // An inverted end becomes a second arrow pointing back at the start. Otherwise the end is
        // left unoccupied, with obstacle −1 and rotation 8.
        if (Invertido)
        {
            B.Datos.DatosTablero[INDICEFlechaFinal].TableroOcupado = true;
            B.Datos.DatosTablero[INDICEFlechaFinal].Obstaculo = 0;


            // The chain maps each direction d to (d + 4) mod 8: 0↔4, 1↔5, 2↔6 and 3↔7.
            int RotacionInvertida = 0;
            if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion == 0)
            {
                RotacionInvertida = 4;
            }
            else if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion  == 1)
            {
                RotacionInvertida = 5;
            }
            else if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion == 2)
            {
                RotacionInvertida = 6;
            }
            else if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion == 3)
            {
                RotacionInvertida = 7;
            }
            else if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion == 4)
            {
                RotacionInvertida = 0;
            }
            else if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion == 5)
            {
                RotacionInvertida = 1;
            }
            else if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion == 6)
            {
                RotacionInvertida = 2;
            }
            else if (B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion == 7)
            {
                RotacionInvertida = 3;
            }


            B.Datos.DatosTablero[INDICEFlechaFinal].FlechaAnaranjadaRotacion = RotacionInvertida;

            print("[Rotacion: " + B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion + "](->.) = Posicion:" + INDICEFlechaInicial + " - [Rotacion: " + B.Datos.DatosTablero[INDICEFlechaFinal].FlechaAnaranjadaRotacion + "](.<-) = Posicion:" + INDICEFlechaFinal);
        }
        else
        {
            B.Datos.DatosTablero[INDICEFlechaFinal].TableroOcupado = false;
            // The raycast test refuses any square marked −1, so this end can never become another
            // arrow's target.
            B.Datos.DatosTablero[INDICEFlechaFinal].Obstaculo = -1;
            B.Datos.DatosTablero[INDICEFlechaFinal].FlechaAnaranjadaRotacion = 8;

            print("[Rotacion: " + B.Datos.DatosTablero[INDICEFlechaInicial].FlechaAnaranjadaRotacion + "](->.) = Posicion:" + INDICEFlechaInicial + " - [Rotacion: " + B.Datos.DatosTablero[INDICEFlechaFinal].FlechaAnaranjadaRotacion + "](._) = Posicion:" + INDICEFlechaFinal);
        }


        // Both squares leave the free list even when the end stays empty, so no later obstacle
        // lands on them.
        A.PosicionesDondeGenerareElNuevoTablero.Remove(INDICEFlechaInicial);
        A.PosicionesDondeGenerareElNuevoTablero.Remove(INDICEFlechaFinal);

        // Each pair costs two from the arrow quota. An odd quota therefore drops below zero, and
        // the < 1 test in Generar still catches it.
        CantidadDeObstaculos.datosss[0].CantidadDeObstaculosQueGenerare -= 2;
    }


}
/// <summary>
/// This holds the work list of obstacle types still to place, filled and emptied by Generar.
/// </summary>
[System.Serializable]
public class ObstaculosPorGenerar
{
    public List<ObstaculoPorGenerar> datosss;
}
[System.Serializable]
public class ObstaculoPorGenerar
{
    public string NombreDelObstaculo;

    /// <summary>
    /// IndiceObstaculo is the type's index in Datos.MisDatos, and it is the value written to a
    /// square's Obstaculo field.
    /// </summary>
    [Range(0, 5)]
    public int IndiceObstaculo;
    [Header("Si esto es == 0: Remover este indice")]
    public int CantidadDeObstaculosQueGenerare;
}
