using UnityEngine;

public class MensajeTOAST : MonoBehaviour
{
    // Mensaje corto del plugin de Android
    public void MandarMensajeToast(string Mensaje)
    {
        AndroidDialogAndToastBinding.instance.toastShort(Mensaje);
    }

    // Mensaje largo del plugin de Android
    public void MandarMensajeToastLargo(string Mensaje)
    {
        AndroidDialogAndToastBinding.instance.toastLong(Mensaje);
    }
}
