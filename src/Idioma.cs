/*
 * Loads the interface strings for the active language and pushes them into UI texts and into
 * string fields of sibling components on the same GameObject. The language index comes from
 * PlayerPrefs key "Idioma", or from the system language on first run. The index picks a TextAsset,
 * whose lines are split into TextoEscogido; each line number is a fixed string id.
 * ActualizarIdiomas must run before ActualizarTextos, since the latter only reads TextoEscogido. A
 * manual change also refreshes other windows after short delays.
 */
using UnityEngine;
using UnityEngine.UI;

public class Idioma : MonoBehaviour
{
public Image ImagenQuitarAnuncios;
/// <summary>
/// Indexed by IndiceIdioma, so it needs one sprite per language in the same order as TextosIdiomas.
/// </summary>
public Sprite[] SpritesQuitarAnuncios = new Sprite[2];

public RectTransform Marco;
public string TextoJugadorUltimo;

/// <summary>
/// Marco is moved onto the entry at IndiceIdioma to mark the chosen language.
/// </summary>
public RectTransform[] BotonesIdiomas = new RectTransform[2];

[Header("0 = Español, 1 = Inglés")]
[Range(0, 1)]
public int IndiceIdioma = 1;
public TextAsset[] TextosIdiomas = new TextAsset[2];


/// <summary>
/// Filled at runtime from the chosen TextAsset; entry n is line n of the file.
/// </summary>
public string[] TextoEscogido;
/// <summary>
/// Entry i shows line i, so this array must not be longer than the text file; null entries are
/// allowed.
/// </summary>
public Text[] CanvasTextos;
public Text TextoAtras;
public Text TextoAleatorio;
public Text TextoAgregar1;
public Text TextoAgregar2;
public Text TextoCancelar;
public Text TextoTip;



public void BotonCambiarIdioma(int Indice) 
{
// Captured before ActualizarTextos replaces LimiteDelNombre.TextoJugador with the new language's
// value, so the previous text is still available.
TextoJugadorUltimo = GetComponent<LimiteDelNombre>().TextoJugador;

IndiceIdioma = Indice;
PlayerPrefs.SetInt("Idioma", IndiceIdioma);
print ("Cambie de idioma!: "+IndiceIdioma);
ActualizarIdiomas();

// Invoke calls by method name, so renaming either target silently stops it. The 0.05 s and 0.1 s
// delays make the windows rebuild only after ActualizarTextos has written their new strings.
Invoke("ActualizarTextos", 0.05f); 
Invoke("ActualizarTextoDeScripts", 0.1f);
}

private void ActualizarTextoDeScripts()
{
GetComponent<VentanaTablero>().ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente();
GetComponent<VentanaTableroAleatorioOpciones>().ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente();
GetComponent<EditarVelocidad>().ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente();
GetComponent<VentanaJugadores>().ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente();
GetComponent<VentanaTableroAleatorioFalsoSelecTablero>().ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente();
}


	void Awake ()
	{
		// A stored choice always wins over the system language.
		if(PlayerPrefs.HasKey("Idioma"))
		{
			IndiceIdioma = PlayerPrefs.GetInt("Idioma", 1);
		}
		else
		{
			// Spanish gives 0; English and every other language give 1, and that choice is saved
			// so later launches skip this detection.
			if(Application.systemLanguage == SystemLanguage.Spanish)
			{
			IndiceIdioma = 0;
			print("Español");
			}

			else if(Application.systemLanguage == SystemLanguage.English)
			{
			IndiceIdioma = 1;
			print("Ingles");
			}

			else
			{
			IndiceIdioma = 1;
			print("Ingles por defecto");
			}
			PlayerPrefs.SetInt("Idioma", IndiceIdioma);
		}
		// Order matters: ActualizarTextos reads TextoEscogido, which only ActualizarIdiomas fills.
		ActualizarIdiomas();
		ActualizarTextos();
	}


private void Start()
{
}


private void ActualizarIdiomas()
{
// Splits on the newline character only, so blank lines still count and shift every later id.
TextoEscogido = TextosIdiomas[IndiceIdioma].text.Split("\n"[0]);

// Entry 0 is set here, which is why the loop in ActualizarTextos starts at 1.
CanvasTextos[0].text = TextoEscogido[0];

Marco.localPosition = BotonesIdiomas[IndiceIdioma].localPosition;
}


void ActualizarTextos()
{
if(ImagenQuitarAnuncios != null)
{
// Skipped when no image is assigned.
ImagenQuitarAnuncios.sprite = SpritesQuitarAnuncios[IndiceIdioma];
}


	for(int i = 1; i<CanvasTextos.Length; i = i + 1)
	{
		if (CanvasTextos[i] != null)
		{
			CanvasTextos[i].text = TextoEscogido[i];
		}
	}
	TextoAtras.text = TextoEscogido[9];
	TextoAleatorio.text = TextoEscogido[11];
	TextoAgregar1.text = "+ "+TextoEscogido[20];
	TextoAgregar2.text = "+ "+TextoEscogido[20];
	TextoCancelar.text = TextoEscogido[21];




	// Values are only stored on these components; they show up when those components next use
	// them, as after ActualizarTextoDeScripts.
	GetComponent<VentanaTablero>().TextoTamanioAleatorio = TextoEscogido[43];


	GetComponent<VentanaTableroAleatorioOpciones>().TextosCantidad[0] = TextoEscogido[44];
	GetComponent<VentanaTableroAleatorioOpciones>().TextosCantidad[1] = TextoEscogido[45];
	GetComponent<VentanaTableroAleatorioOpciones>().TextosCantidad[2] = TextoEscogido[46];
	GetComponent<VentanaTableroAleatorioOpciones>().TextosCantidad[3] = TextoEscogido[47];

	// Ids 48 and 49 are shared with String1Flecha and String2Flechas below.
	GetComponent<VentanaTableroAleatorioOpciones>().TextoFlechas[1] = TextoEscogido[48];
	GetComponent<VentanaTableroAleatorioOpciones>().TextoFlechas[2] = TextoEscogido[49];
	GetComponent<VentanaTableroAleatorioOpciones>().TextoFlechas[3] = TextoEscogido[50];


	GetComponent<VentanaTableroAleatorioOpciones>().TextoObstaculosQueSeGeneraran = TextoEscogido[51];
	GetComponent<VentanaTableroAleatorioOpciones>().TextoCantidadTotal = TextoEscogido[52];
	GetComponent<VentanaTableroAleatorioOpciones>().TextoToast1 = TextoEscogido[53];




	// This text and TextoJugador come from per-language arrays on the other components, not from
	// the text file.
	GetComponent<VentanaTablerosMiniVentanas>().TextoMiTablero = GetComponent<VentanaTablerosMiniVentanas>().TextosMiTableroIdiomas[IndiceIdioma];
	GetComponent<VentanaTablerosMiniVentanas>().TextoNombreRepetido = TextoEscogido[54];

	GetComponent<VentanaTablerosMiniVentanas>().TextoAgregarNuevoTablero = TextoEscogido[55];
	GetComponent<VentanaTablerosMiniVentanas>().TextoCambiarNombre = TextoEscogido[56];

	GetComponent<VentanaTablerosMiniVentanas>().TextoToast1 = TextoEscogido[57];
	GetComponent<VentanaTablerosMiniVentanas>().TextoToast2 = TextoEscogido[58];




	GetComponent<VentanaTableroEditarTablero>().String1Flecha = TextoEscogido[48];
	GetComponent<VentanaTableroEditarTablero>().String2Flechas = TextoEscogido[49];

	GetComponent<VentanaTableroEditarTablero>().TextoToast1 = TextoEscogido[59];
	GetComponent<VentanaTableroEditarTablero>().TextoToast2 = TextoEscogido[60];
	GetComponent<VentanaTableroEditarTablero>().TextoToast3 = TextoEscogido[61];



	GetComponent<VentanaJugadores>().TextoHumano = TextoEscogido[62];
	GetComponent<VentanaJugadores>().TextoIA = TextoEscogido[63];


	GetComponent<VentanaDados>().TextoDado = TextoEscogido[64];



	// This overwrite is why BotonCambiarIdioma saves the previous value first.
	GetComponent<LimiteDelNombre>().TextoJugador = GetComponent<LimiteDelNombre>().TextosJugadorIdiomas[IndiceIdioma];
	GetComponent<LimiteDelNombre>().TextosToastError[0] = TextoEscogido[65];
	GetComponent<LimiteDelNombre>().TextosToastError[1] = TextoEscogido[66];
	GetComponent<LimiteDelNombre>().TextosToastError[2] = TextoEscogido[67];
	GetComponent<LimiteDelNombre>().TextosToastError[3] = TextoEscogido[68];



	GetComponent<ControlarVentanas>().Textos[1] = TextoEscogido[69];
	GetComponent<ControlarVentanas>().Textos[2] = TextoEscogido[70];
	GetComponent<ControlarVentanas>().Textos[3] = TextoEscogido[71];


	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[0] = TextoEscogido[72];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[1] = TextoEscogido[73];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[2] = TextoEscogido[74];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[3] = TextoEscogido[75];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[4] = TextoEscogido[76];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[5] = TextoEscogido[77];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[6] = TextoEscogido[78];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[7] = TextoEscogido[79];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[8] = TextoEscogido[80];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[9] = TextoEscogido[81];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[10] = TextoEscogido[82];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[11] = TextoEscogido[83];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[12] = TextoEscogido[84];
	GetComponent<VentanaTableroEditarLosColoresDelTablero>().Textos[13] = TextoEscogido[85];


	GetComponent<VerificadorDePartidaGuardada>().TextoSeBorroLaPartidaGuardada = TextoEscogido[86];

	GetComponent<ExtrillasToastAleatorioYDialogBoxDonar>().TextoToastLargoPanelPaletaDeColoresBotonaleatorioTrue = TextoEscogido[87];


	GetComponent<EditarVelocidad>().TextoVelocidad = TextoEscogido[88];
	GetComponent<EditarVelocidad>().TextoNormal = TextoEscogido[89];










	// Ids 90 to 97 are the last lines read; 96 goes straight to the tip label.
	GetComponent<Iappai>().TextoCanceado = TextoEscogido[90];
	GetComponent<Iappai>().TextoSeHaCanceladoLaCompra = TextoEscogido[91];

	GetComponent<Iappai>().TextoCompraExitosa = TextoEscogido[92];
	GetComponent<Iappai>().TextoSeEliminaronTodosLosAnuncios = TextoEscogido[93];

	GetComponent<Iappai>().TextoAceptar = TextoEscogido[94];

	GetComponent<Iappai>().TextoErrorAlIntentarEliminarLosAnuncios = TextoEscogido[95];

	TextoTip.text = TextoEscogido[96];
	GetComponent<Iappai>().TextoTipTablerosUnicos = TextoEscogido[97];

}








}
