/*
 * Reads one of two language text assets, splits it into lines, and copies those lines into UI Text
 * fields and into string fields of components on the same object. Awake takes the language index
 * from PlayerPrefs key "Idioma", falling back to 1. ActualizarIdiomas then assigns every string,
 * and only after that is CargarJugadores.Cargar called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CargarIdioma : MonoBehaviour
{
public string[] TextoEscogido ;

/// <summary>
/// Element i receives line i, so this array can't be longer than the asset's line count; null slots
/// are skipped.
/// </summary>
public Text[] CanvasTextos;

public Text TextoAleatorio;
public Text TextoMenu;

[Header("0 = Español, 1 = Inglés")]
[Range(0, 1)]
public int IndiceIdioma = 1;
public TextAsset[] TextosIdiomas = new TextAsset[2];


	void Awake ()
	{
		if(PlayerPrefs.HasKey("Idioma"))
		{
			IndiceIdioma = PlayerPrefs.GetInt("Idioma", 1);
		}
		else
		{
			IndiceIdioma = 1;
		}
		ActualizarIdiomas();
		GetComponent<CargarJugadores>().Cargar();
	}

private void ActualizarIdiomas()
{
	// Splitting on '\n' alone leaves any '\r' at the end of each line; the asset needs at least 34
	// lines, since index 33 is read below.
	TextoEscogido = TextosIdiomas[IndiceIdioma].text.Split("\n"[0]);

	for(int i = 0; i<CanvasTextos.Length; i = i + 1)
	{
		if (CanvasTextos[i] != null)
		{
			CanvasTextos[i].text = TextoEscogido[i];
		}
	}

	TextoAleatorio.text = TextoEscogido[1];
	TextoMenu.text = TextoEscogido[7];

	GetComponent<CargarJugadores>().TextoJugar = TextoEscogido[19];
	GetComponent<CargarJugadores>().TextoIA = TextoEscogido[20];
	GetComponent<CargarJugadores>().TextoJugador = TextoEscogido[21];

	GetComponent<QuienComienzaPrimero>().TextoYo = TextoEscogido[3];

	GetComponent<QuienComienzaPrimero>().TextoComienza = TextoEscogido[22];

	GetComponent<ManagerJuego>().TextoNumero = TextoEscogido[23];
	GetComponent<ManagerJuego>().TextoToast1 = TextoEscogido[24];

	GetComponent<VentanasPausaYReiniciar>().TextoPartidaGuardada = TextoEscogido[25];

	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoTextGuardarTablero = TextoEscogido[26];
	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoTextTableroGuardado = TextoEscogido[27];
	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoExitoSeGuardo = TextoEscogido[28];
	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoYaSeGuardo = TextoEscogido[29];
	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoRutaInicial = TextoEscogido[30];
	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoNombreDelTablero = TextoEscogido[31];
	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoNombreRepetido = TextoEscogido[32];
	GetComponent<GUARDARTABLEROGENERADOALEATORIAMENTE>().TextoToast = TextoEscogido[33];
}
}
