/*
 * Drives the board settings window with two settings, both saved in PlayerPrefs: a random-mode
 * checkbox and a random board size from 2 to 10. The checkbox swaps between two panels and hides
 * three option buttons. Cargar restores both settings at Start, while BotonBoolAleatorio and
 * CambiarTamanioDelTableroAleatorio change and save them. Size 2 is shown as the
 * TextoTamanioAleatorio label in a smaller font instead of a size such as 8x8.
 */
using UnityEngine;
using UnityEngine.UI;

public class VentanaTablero : MonoBehaviour {
	
	[Header("Bool: Modo aleatorio")]
	public bool ModoAleatorio = false;
	public GameObject ObjCheckBoxMark;
	public GameObject ObjVentanaAleatorioFalse;
	public GameObject ObjVentanaAleatorioTrue;
	
	public GameObject ObjBotonDiamantes;
	public GameObject ObjBotonBordesCelestes;
	public GameObject ObjBotonFlechaRoja;
	
	[Header("Ventana: Aleatorio = true")]
	[Range(2, 10)]public int TamanioDelTableroAleatorio = 8;
	public Text TextoXxX;
	
	[Header("TEXTO TEXTO TEXTO")]
	public string TextoTamanioAleatorio = "Tamaño aleatorio";

    void Awake()
    {

        // Resets any speed multiplier to normal and limits input to one touch when this window
        // loads.
        Time.timeScale = 1f;
        Input.multiTouchEnabled = false;
    }

    public void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    bool GetBool(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Only a stored 1 reads as true, and any other stored number reads as false.
            return PlayerPrefs.GetInt(key) == 1 ? true : false;
        }
        return defaultValue;
    }

    private void Start()
	{
		Cargar();
	}

	private void Cargar()
	{
		// The inspector value is the fallback when no choice has been saved yet.
		ModoAleatorio = GetBool("ModoAleatorioasd123", ModoAleatorio);
		
		if(ModoAleatorio)
		{
			ObjCheckBoxMark.SetActive(true);
			ObjVentanaAleatorioFalse.SetActive(false);
			ObjVentanaAleatorioTrue.SetActive(true);
			
			ObjBotonDiamantes.SetActive(false);
			ObjBotonBordesCelestes.SetActive(false);
			ObjBotonFlechaRoja.SetActive(false);
		}
		else
		{
			ObjCheckBoxMark.SetActive(false);
			
			ObjVentanaAleatorioFalse.SetActive(true);
			ObjVentanaAleatorioTrue.SetActive(false);

			ObjBotonDiamantes.SetActive(true);
			ObjBotonBordesCelestes.SetActive(true);
			ObjBotonFlechaRoja.SetActive(true);
		}
		
		TamanioDelTableroAleatorio = PlayerPrefs.GetInt("TamanioDelTableroAleatorioasd123", TamanioDelTableroAleatorio);
		if(TamanioDelTableroAleatorio == 2)
		{
			TextoXxX.text = TextoTamanioAleatorio;
			TextoXxX.fontSize = 22;
		}
		else
		{
			TextoXxX.text = TamanioDelTableroAleatorio + "x" + TamanioDelTableroAleatorio;
			TextoXxX.fontSize = 25;
		}
	}

	public void BotonBoolAleatorio()
	{
		ModoAleatorio = !ModoAleatorio;
        SetBool("ModoAleatorioasd123", ModoAleatorio);

		if(ModoAleatorio)
		{
			ObjCheckBoxMark.SetActive(true);
			ObjVentanaAleatorioFalse.SetActive(false);
			ObjVentanaAleatorioTrue.SetActive(true);
			// Unlike Cargar, toggling also hides or shows the board prefab held by
			// TableroActualizarTablero on this GameObject.
			GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(false);

			ObjBotonDiamantes.SetActive(false);
			ObjBotonBordesCelestes.SetActive(false);
			ObjBotonFlechaRoja.SetActive(false);
		}
		else
		{
			ObjCheckBoxMark.SetActive(false);
			
			ObjVentanaAleatorioFalse.SetActive(true);
			ObjVentanaAleatorioTrue.SetActive(false);
			GetComponent<TableroActualizarTablero>().PrefabTablero.SetActive(true);
		
			ObjBotonDiamantes.SetActive(true);
			ObjBotonBordesCelestes.SetActive(true);
			ObjBotonFlechaRoja.SetActive(true);
		}
    }

	public void CambiarTamanioDelTableroAleatorio(int i)
	{
		TamanioDelTableroAleatorio += i;
		
		// Wrapping keeps the size within 2 to 10 for steps of +1 or -1: 10 + 1 gives 11, which
		// becomes 2, and 2 - 1 gives 1, which becomes 10.
		if(TamanioDelTableroAleatorio == 1)
		{
			TamanioDelTableroAleatorio = 10;
		}
		if(TamanioDelTableroAleatorio == 11)
		{
			TamanioDelTableroAleatorio = 2;
		}
		
		PlayerPrefs.SetInt("TamanioDelTableroAleatorioasd123", TamanioDelTableroAleatorio);
		if(TamanioDelTableroAleatorio == 2)
		{
			TextoXxX.text = TextoTamanioAleatorio;
			TextoXxX.fontSize = 22;
		}
		else
		{
			TextoXxX.text = TamanioDelTableroAleatorio + "x" + TamanioDelTableroAleatorio;
			TextoXxX.fontSize = 25;
		}
	}
	public void ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente()
	{
		// Only size 2 shows translatable text, while other sizes are digits only, so they need no
		// refresh.
		if(TamanioDelTableroAleatorio == 2)
			{
				TextoXxX.text = TextoTamanioAleatorio;
				TextoXxX.fontSize = 22;
			}
	}
}
