using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Tracks donation through the PlayerPrefs key "Dadojugadoranun". It switches the donate texts and
/// shows an Android dialog after each completed transaction.
/// </summary>
public class IAPkomhprar : MonoBehaviour
{
	public bool Dadojugadoranun;
	[Header("Ventana: Menu principal")]
	public Text TextoBotonDonarDelMenu;
	public GameObject ObjSignoDeInterrogacionEnLaVentanaDonar;
	[Header("Ventana: Donar, Panel titulo")]
	public Text TextoMiniVentanaDonarEliminarAnunciosYDonarOpcional;

	public GameObject ObjVentanaMenuPrincipal;
	public GameObject ObjVentanaDonar;
	public string TextoDonarEliminarAnuncios = "Donar (Eliminar anuncios)";
	public string TextoAnunciosEliminados = "¡Anuncios eliminados!";

	[Header("dialogBoxWithOneButton: Cuando termine la transacción'")]
	public string TextoDonacionExitosa = "¡Donación exitosa!";
	public string TextoGraciasMasEmojis = "Gracias :o :D";
	public string TextoSeEliminaronTodosLosAnuncios = "Se eliminaron todos los anuncios";
	public string TextoGraciasPorDonarDeNuevo = "Gracias por donar de nuevo :o :D";
	public string TextoAceptar = "Aceptar";

	public string TextoDonarOpcional = "Donar (Opcional)";




	void Start ()
	{
		// Only the key's existence matters, not its stored value. Iappai reads the same key, so
		// donating also removes its ad button on the next Start.
		if(PlayerPrefs.HasKey("Dadojugadoranun")) // Evaluacion si ya donó o no para que actualice la variable de donado o no
		{
			Dadojugadoranun = true;
			TextoBotonDonarDelMenu.text = TextoAnunciosEliminados; 
			TextoMiniVentanaDonarEliminarAnunciosYDonarOpcional.text = TextoDonarOpcional;

			print("[V]DONACION");

			Destroy(ObjSignoDeInterrogacionEnLaVentanaDonar); //Si ya donó, destruirá la interrogación, no me sirve que aparezca esa interrogación si ya donó.
		}
		else
		{
			Dadojugadoranun = false;
			TextoBotonDonarDelMenu.text = TextoDonarEliminarAnuncios;
			TextoMiniVentanaDonarEliminarAnunciosYDonarOpcional.text = TextoDonarEliminarAnuncios;

			print("[X]DONACION");
		}
	}//final de Start()



	/// <summary>
	/// Both branches return to the main menu. Only the first donation stores the key, removes the
	/// question mark and changes the texts.
	/// </summary>
	public void DonacionHecha() // CUANDO SE HAGA LA TRANSACCION
	{
		// Set by Start or by an earlier call, so a repeated donation only shows the thanks-again
		// dialog.
		if (Dadojugadoranun) {//Evaluación para saber si ya había donado o no.

			print ("[V]DONACION, ¡X>1 transacción exitosa!");

			ObjVentanaMenuPrincipal.SetActive (true);
			ObjVentanaDonar.SetActive (false);

			AndroidDialogAndToastBinding.instance.dialogBoxWithOneButton (TextoDonacionExitosa, TextoGraciasPorDonarDeNuevo, TextoAceptar);
			print ("dialogBoxWithOneButton, ¡Donación Exitosa!");
	} else {
			print("[V]DONACION, ¡Primera transacción exitosa!");

			ObjVentanaMenuPrincipal.SetActive (true);
			ObjVentanaDonar.SetActive (false);

			// This is the same value Iappai.CoE writes. Readers only test HasKey.
			PlayerPrefs.SetInt ("Dadojugadoranun", 2); // Evaluacion si ya donó o no para que actualice la variable de donado o no

			// A destroyed Unity object compares equal to null, so this also skips one that was
			// already destroyed.
			if(ObjSignoDeInterrogacionEnLaVentanaDonar != null) 
			{
				Destroy(ObjSignoDeInterrogacionEnLaVentanaDonar); //Si ya donó, destruirá la interrogación, no me sirve que aparezca esa interrogación si ya donó.
			}

			Dadojugadoranun = true;
			TextoBotonDonarDelMenu.text = TextoAnunciosEliminados; 
			TextoMiniVentanaDonarEliminarAnunciosYDonarOpcional.text = TextoDonarOpcional;

			// The body joins the two messages on separate lines.
			AndroidDialogAndToastBinding.instance.dialogBoxWithOneButton (TextoDonacionExitosa, TextoSeEliminaronTodosLosAnuncios + "\n" + TextoGraciasMasEmojis, TextoAceptar);
			print ("dialogBoxWithOneButton, ¡Donación Exitosa!");
		}
	}



}//fin de la clase
