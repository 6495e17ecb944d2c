/*
 * Wraps Unity Ads calls for initialization, a banner and a video ad. Every method first checks the
 * PlayerPrefs key "Dadojugadoranun"; if that key exists with any value, the method only logs and
 * returns.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Azcios : MonoBehaviour
{
    void Start()
    {
        // Ya se quitaron los anuncios
        if (PlayerPrefs.HasKey("Dadojugadoranun"))
        {
            print("[X] Azcios: sin anuncios");
            return;
        }
        // Runs only when the key is absent. The banner and video methods check the same key, so
        // they reach Unity Ads in the same cases as this call.
        Advertisement.Initialize("0000000", true);
    }

    public void MostrarAnuncio()
    {
        if (PlayerPrefs.HasKey("Dadojugadoranun"))
        {
            print("[X] Azcios: no muestro el banner");
            return;
        }
        Advertisement.Banner.Show("banner");
    }

    public void OcultarAnuncio()
    {
        if (PlayerPrefs.HasKey("Dadojugadoranun"))
        {
            print("[X] Azcios: no oculto el banner");
            return;
        }
        Advertisement.Banner.Hide();
    }

    public void DestruirAnuncio()
    {
        if (PlayerPrefs.HasKey("Dadojugadoranun"))
        {
            print("[X] Azcios: no destruyo el banner");
            return;
        }
        // Passing true to Hide also destroys the banner, while OcultarAnuncio only hides it.
        Advertisement.Banner.Hide(true);
    }

    public void FinalizoElJuego()
    {
        if (PlayerPrefs.HasKey("Dadojugadoranun"))
        {
            print("[X] Azcios: no muestro el video");
            return;
        }
        Advertisement.Show("video");
    }
}
