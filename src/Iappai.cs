/*
 * Drives the remove-ads purchase UI, with the PlayerPrefs key "Dadojugadoranun" as its only stored
 * state, a key IAPkomhprar also writes. Start shrinks the title and destroys the remove-ads button
 * when the key exists, and CoE writes the key and does the same. CoCan only reports a cancel, and
 * BotonTip shows a language-dependent tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Iappai : MonoBehaviour
{
public Text TextoTituloDelJuego;
public GameObject ObjBotonEliminarAnuncios;
	[Header("TEXTOS TEXTOS TEXTOS")]
public string TextoCanceado = "Cancelado";
public string TextoSeHaCanceladoLaCompra = "Se canceló la compra";

public string TextoCompraExitosa = "¡Compra Exitosa!";
public string TextoSeEliminaronTodosLosAnuncios = "Se eliminaron todos los anuncios :)";

public string TextoAceptar = "Aceptar";

public string TextoErrorAlIntentarEliminarLosAnuncios = "Error eliminar anuncios";

	[Header("Ventana: TIP")]
public string TextoTipTablerosUnicos = "Tip: Tableros únicos";



public TextAsset[] TextosIdiomas = new TextAsset[2];



	void Start ()
	{
	if(PlayerPrefs.HasKey("Dadojugadoranun")) // 2 = Si lo compró
			{
			print ("[V]ELIMINAR ANUNCIOS");
			TextoTituloDelJuego.fontSize = 45;
			Destroy(ObjBotonEliminarAnuncios);
			}
			else // 0 No lo ha comprado
			{
			print ("[x]eliminar anuncios");
			}
	}//final de Start()




public void CoCan()//Compra cancelada
{
AndroidDialogAndToastBinding.instance.dialogBoxWithOneButton(TextoCanceado, TextoSeHaCanceladoLaCompra, TextoAceptar);
print ("dialogBoxWithOneButton, Compra cancelada");
}



public void CoE() // Compra exitosa
{
TextoTituloDelJuego.fontSize = 45;
// Start checks only that the key exists, so the value 2 itself is never read here.
PlayerPrefs.SetInt("Dadojugadoranun", 2);

AndroidDialogAndToastBinding.instance.dialogBoxWithOneButton(TextoCompraExitosa, TextoSeEliminaronTodosLosAnuncios, TextoAceptar);
print ("dialogBoxWithOneButton, ¡EliminarAnuncios!");

if(ObjBotonEliminarAnuncios != null) 
{


Destroy(ObjBotonEliminarAnuncios);

}

}



public void BotonTip() 
{
// The Idioma component's IndiceIdioma picks which whole asset text becomes the dialog body.
AndroidDialogAndToastBinding.instance.dialogBoxWithOneButton(TextoTipTablerosUnicos, TextosIdiomas[GetComponent<Idioma>().IndiceIdioma].text, TextoAceptar);
print("dialogBoxWithOneButton, ¡Tip!");
}







}//fin de la clase
