/*
 * Copies the chosen player and dice counts into ManagerJuego on the same object and picks which
 * dice transforms are used. It then gives each active player a default name if empty, a Jugar or
 * IA button label, and their colour on the button and on the piece's renderers. Cargar has to run
 * after the texts are set, because it writes TextoJugar, TextoIA and TextoJugador into names and
 * labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CargarJugadores : MonoBehaviour
{
    [Header("Jugadores (2-4)")]
    [Range(2, 4)]
    public int CantidadDeJugadores = 2;
    [Header("Dados (1-4)")]
    [Range(1, 4)]
    public int CantidadDeDados = 1;
    public List<DatosDelJugador> Jugadores;

    [Header("TEXTOS TEXTOS TEXTOS")]
    public string TextoJugar = "Jugar";
    public string TextoIA = "IA";
    public string TextoJugador = "Jugador";

    // Lo llama CargarIdioma en el Awake, después de los textos
    public void Cargar()
    {
        ManagerJuego MJ = GetComponent<ManagerJuego>();
        MJ.CantidadDeJugadores = CantidadDeJugadores;
        MJ.CantidadDeDados = CantidadDeDados;

        // Los dados que se usaran
        MJ.Dados = new List<Transform>();
        // Counts 1, 2 and 3 pick their own set. Any other count, including a value set from code
        // outside the range, takes the four-dice set.
        if (CantidadDeDados == 1)
        {
            MJ.Dados.Add(MJ.UnDadoPrimerDado);
        }
        else if (CantidadDeDados == 2)
        {
            MJ.Dados.AddRange(MJ.DosDados);
        }
        else if (CantidadDeDados == 3)
        {
            MJ.Dados.AddRange(MJ.TresDados);
        }
        else
        {
            MJ.Dados.AddRange(MJ.CuatroDados);
        }

        // Called only after the counts and the Dados list are assigned on ManagerJuego.
        MJ.MetodoLlamarEstoDesdeCargarJugadoresEnElAwake();

        // Jugadores and MJ.FichasJugadores each need at least CantidadDeJugadores entries, in the
        // same player order.
        for (int i = 0; i < CantidadDeJugadores; i++)
        {
            if (string.IsNullOrEmpty(Jugadores[i].NombreDelJugador))
            {
                // A null or empty name gets a numbered default: index 0 with TextoJugador
                // "Jugador" gives "Jugador 1".
                Jugadores[i].NombreDelJugador = TextoJugador + " " + (i + 1);
            }

            // Botón jugar: texto y color
            if (Jugadores[i].Humano)
            {
                Jugadores[i].BotonJugarIA.transform.GetChild(0).GetComponent<Text>().text = TextoJugar;
            }
            else
            {
                Jugadores[i].BotonJugarIA.transform.GetChild(0).GetComponent<Text>().text = TextoIA;
            }
            Jugadores[i].BotonJugarIA.GetComponent<Image>().color = Jugadores[i].ColorDelJugador;

            // Ficha: color
            for (int ii = 0; ii < MJ.FichasJugadores[i].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha.Length; ii++)
            {
                // Reading Renderer.material gives that renderer its own material instance, so only
                // this piece's objects take the colour.
                MJ.FichasJugadores[i].GetComponent<MaterialesDeCadaFicha>().ObjetosMaterialesDeEstaFicha[ii].GetComponent<Renderer>().material.color = Jugadores[i].ColorDelJugador;
            }

            print("Cargue el jugador " + i + ": " + Jugadores[i].NombreDelJugador + (Jugadores[i].Humano ? " (humano)" : " (IA)"));
        }
    }
}

[System.Serializable]
public class DatosDelJugador
{
    public string NombreDelJugador;
    public Color ColorDelJugador;
    public bool Humano = true;
    // Su hijo 0 es el texto Jugar/IA
    public Button BotonJugarIA;
    // Su hijo 0 es el texto del número o "Stop"
    public GameObject ObjNumeroStop;
}
