/*
 * Steps the game's Time.timeScale through the FloatTimeScale table by an index, keeps that index
 * in PlayerPrefs so Start restores it on the next run, and labels the current speed. Start,
 * BotonVelocidad and the language refresh share one label rule: index 3 shows TextoNormal, indices
 * above 6 show the multiplier in red rich text, and the rest show it plain.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditarVelocidad : MonoBehaviour {
    public Text TextoVelocidadxD;
    [Range(0, 9)]
    public int Indice = 1;
    public float[] FloatTimeScale = new float[5];
    [Header("TEXTOS TEXTOX TEXTO")] public string TextoVelocidad = "Velocidad: ";
    public string TextoNormal = "Normal";

    void Start () {
       
        // Defaults to index 3, the normal-speed slot, when nothing has been saved yet.
        Indice = PlayerPrefs.GetInt("BelocidadDelJuego", 3);
        Time.timeScale = FloatTimeScale[Indice];
        if (Indice == 3)
        {
            TextoVelocidadxD.text = TextoVelocidad + TextoNormal;
        }
        else if(Indice > 6)
        {
            TextoVelocidadxD.text = TextoVelocidad + "<Color=Red>x" + FloatTimeScale[Indice] + "</Color>";
        }
        else
        {
            TextoVelocidadxD.text = TextoVelocidad + "x" + FloatTimeScale[Indice];
        }
    }

    public void BotonVelocidad()
    {
        // Indices run 0 to 8: from 8 the increment gives 9, which wraps back to 0, so
        // FloatTimeScale must hold at least nine entries.
        Indice++;
        if (Indice == 9)
        {
            Indice = 0;
        }
        Time.timeScale = FloatTimeScale[Indice];

        if (Indice == 3)
        {
            TextoVelocidadxD.text = TextoVelocidad + TextoNormal;
        }
        else if(Indice > 6)
        {
            TextoVelocidadxD.text = TextoVelocidad + "<Color=Red>x" + FloatTimeScale[Indice] + "</Color>";
        }
        else
        {
            TextoVelocidadxD.text = TextoVelocidad + "x" + FloatTimeScale[Indice];
        }
        PlayerPrefs.SetInt("BelocidadDelJuego", Indice);
        PlayerPrefs.SetFloat("VelocidadGUARDADAAA", FloatTimeScale[Indice]);
    }

    public void ActualizarVentanaSOLOUSARESTOCuandoCambieDeIdiomaManualmente()
    {
        if (Indice == 3)
        {
            TextoVelocidadxD.text = TextoVelocidad + TextoNormal;
        }
        else if (Indice > 6)
        {
            TextoVelocidadxD.text = TextoVelocidad + "<Color=Red>x" + FloatTimeScale[Indice] + "</Color>";
        }
        else
        {
            TextoVelocidadxD.text = TextoVelocidad + "x" + FloatTimeScale[Indice];
        }
    }
}
