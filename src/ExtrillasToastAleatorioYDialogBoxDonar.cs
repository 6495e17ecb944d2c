/*
 * Shows the random-color toast only while the checkmark is active, and counts each showing in
 * PlayerPrefs so it stops after a cap.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtrillasToastAleatorioYDialogBoxDonar : MonoBehaviour
{
	

	public GameObject BoolCheckMark;
	public int LimiteMensaje=1;
	[Header("TEXTO TEXTO TEXTO")]
	public string TextoToastLargoPanelPaletaDeColoresBotonaleatorioTrue="Cuando selecciones [V]Aleatorio, se generará un color aleatorio por cada nueva partida que juegues";

	void Start()
	{
		// Restores the saved count; the default of 1 allows five showings, taking the count from 2
		// to 6.
		LimiteMensaje=PlayerPrefs.GetInt("LIMITEMENSAJE", 1);
	}

	public void Limite2MensajesboolAleatorioTrue()
	{
		if(!BoolCheckMark.activeSelf)
		{
			print("Retornar");
			return;
		}

		if(LimiteMensaje<6)
		{
			LimiteMensaje++;
			PlayerPrefs.SetInt("LIMITEMENSAJE", LimiteMensaje);
			// Needs a MensajeTOAST component on this same GameObject.
			GetComponent<MensajeTOAST>().MandarMensajeToastLargo(TextoToastLargoPanelPaletaDeColoresBotonaleatorioTrue);
		}else{
			print("No puedo enviar mas el mensaje xd");
		}		
	}
}
