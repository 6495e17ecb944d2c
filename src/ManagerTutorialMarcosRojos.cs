/*
 * Runs two step-by-step tutorials, one for the board window and one for the players window, by
 * moving a red frame over each step's target and saving progress in PlayerPrefs. Each Avanzar
 * method advances only when called with the step right after the saved one, then repositions the
 * frame through its Cambiar helper. The board tutorial pauses at step 11 until BotonComenzar moves
 * it to 12, and it ends at 15, while the players tutorial ends at 8.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerTutorialMarcosRojos : MonoBehaviour {

	[Header("TUTORIAL: VentanaTablero")] public RectTransform MarcoRojoVentanaTablero;

	public RectTransform[] MarcoRojoVentanaTableroRectTransforms = new RectTransform[6];
	public Vector2[] EscalaVentanaTablero = new Vector2[8];
	[Range(0, 15)] public int TutorialVentanaTableroIndice = 0;

	[Header("Tutorial: VentanaJugadores")] public RectTransform MarcoRojoVentanaJugadores;
	public RectTransform UNOMarcoRojoPanelPaletaDeColoresAleatorio;

	public RectTransform[] MarcoRojo1RectTransforms = new RectTransform[8];
	public Vector2[] Escala = new Vector2[8];
	[Range(0, 8)] public int TutorialVentanaJugadoresIndice = 0;

	private void Start()
	{
		TutorialVentanaTableroIndice = PlayerPrefs.GetInt("Tutorial ventana tabblerooo", 0);
		TutorialVentanaJugadoresIndice = PlayerPrefs.GetInt("Tutorial ventana jugadores", 0);

		// With both tutorials finished, the frames and this component are removed on load, so none
		// of the methods below run again.
		if (TutorialVentanaTableroIndice == 15 && TutorialVentanaJugadoresIndice == 8)
		{
			Destroy(MarcoRojoVentanaTablero.gameObject);
			Destroy(MarcoRojoVentanaJugadores.gameObject);
			Destroy(UNOMarcoRojoPanelPaletaDeColoresAleatorio.gameObject);
			  print("TUTORIAL MARCAR ROJO TERMINADOOOOO, DESTRUIR ESTA SCRIPT");
			Destroy(this);
		}
		else
		{
			VentanaTableroCambiarLaPosicionYEscalaDelMarcoRojo(TutorialVentanaTableroIndice);
			VentanaJugadoresCambiarLaPosicionYEscalaDelMarcoRojo(TutorialVentanaJugadoresIndice);
		}
	}

	public void AvanzarTutorialVentanaTABLERO(int indice)
	{
		if (TutorialVentanaTableroIndice == 11 || TutorialVentanaTableroIndice == 15)
		{
			print("Ya complete el tutorial de la ventana TABLERO: ..");
			return;
		}

		// Out-of-order calls are ignored: with the saved step at 3, a call with 4 advances to 4,
		// while a call with 5 only prints and changes nothing.
		if (TutorialVentanaTableroIndice == indice - 1)
		{
			TutorialVentanaTableroIndice += 1;
			print("Tutorial ventana jugadores avance: " + TutorialVentanaTableroIndice);
			MarcoRojoVentanaTablero.gameObject.SetActive(false);
			VentanaTableroCambiarLaPosicionYEscalaDelMarcoRojo(TutorialVentanaTableroIndice);

			PlayerPrefs.SetInt("Tutorial ventana tabblerooo", TutorialVentanaTableroIndice);
		}
		else
		{
	          print("Otro");
		}
	}

	private void VentanaTableroCambiarLaPosicionYEscalaDelMarcoRojo(int indice)
	{
		if (indice == 11 || indice == 15)
		{
			Destroy(MarcoRojoVentanaTablero.gameObject);
			print("[V]Tutorial: Ventana tablerooo: ...");
			return;
		}

		MarcoRojoVentanaTablero.gameObject.SetActive(true);

		// Position is set in world space before SetParent, which by default keeps world position,
		// so the frame stays over the target after moving into the target's parent.
		MarcoRojoVentanaTablero.position = MarcoRojoVentanaTableroRectTransforms[indice].position;
		MarcoRojoVentanaTablero.sizeDelta = EscalaVentanaTablero[indice];
		MarcoRojoVentanaTablero.SetParent(MarcoRojoVentanaTableroRectTransforms[indice].transform.parent);
	}

	public void BotonComenzarSoloEjecutarEstoParaPasarAlTutorialTableroAleatorio()
	{
		// Only step 11 can move on here, and this is the only way past 11, since
		// AvanzarTutorialVentanaTABLERO returns early at that step.
		if (TutorialVentanaTableroIndice == 11)
		{
			TutorialVentanaTableroIndice = 12;
			PlayerPrefs.SetInt("Tutorial ventana tabblerooo", TutorialVentanaTableroIndice);
			print("[V]LISTO PARA EL TUTORIAL TABLERO ALEATORIO");
		}
		else
		{
			print("[X]TUTORIAL TABLERO ALEATORIO");
		}
	}

	//VENTANA JUGADOR
	public void AvanzarTutorialVentanaJugadores(int indice)
	{
		if (TutorialVentanaJugadoresIndice == 8)
		{
			print("Ya complete el tutorial de la ventana jugadores");
			return;
		}

		if (TutorialVentanaJugadoresIndice == indice - 1)
		{
			TutorialVentanaJugadoresIndice += 1;
			print("Tutorial ventana jugadores avance: " + TutorialVentanaJugadoresIndice);
			MarcoRojoVentanaJugadores.gameObject.SetActive(false);
			VentanaJugadoresCambiarLaPosicionYEscalaDelMarcoRojo(TutorialVentanaJugadoresIndice);

			PlayerPrefs.SetInt("Tutorial ventana jugadores", TutorialVentanaJugadoresIndice);
		}
		else
		{
			print("Otro");
		}
	}

	private void VentanaJugadoresCambiarLaPosicionYEscalaDelMarcoRojo(int indice)
	{
		// Step 2 switches to the separate frame around the random color palette instead of moving
		// the main one.
		if (indice == 2)
		{
			MarcoRojoVentanaJugadores.gameObject.SetActive(false);
			UNOMarcoRojoPanelPaletaDeColoresAleatorio.gameObject.SetActive(true);
		}
		else if(indice == 8)
		{
			Destroy(MarcoRojoVentanaJugadores.gameObject);
			Destroy(UNOMarcoRojoPanelPaletaDeColoresAleatorio.gameObject);
			print("[V]Tutorial: Ventana jugadoresss");
		}
		else
		{
			MarcoRojoVentanaJugadores.gameObject.SetActive(true);
			UNOMarcoRojoPanelPaletaDeColoresAleatorio.gameObject.SetActive(false);

			MarcoRojoVentanaJugadores.position = MarcoRojo1RectTransforms[indice].position;
			MarcoRojoVentanaJugadores.sizeDelta = Escala[indice];
			if(indice == 6)
			{
				// Step 6 nests the frame under the first child of the target's parent rather than
				// under the parent itself.
				MarcoRojoVentanaJugadores.SetParent(MarcoRojo1RectTransforms[indice].transform.parent.transform.GetChild(0));
			}
			else
			{
				MarcoRojoVentanaJugadores.SetParent(MarcoRojo1RectTransforms[indice].transform.parent);
			}
		}
	}

}
