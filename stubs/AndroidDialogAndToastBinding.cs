// Stand-in for the Android dialog/toast plug-in (AndroidDialogAndToastBinding, a native phone plug-in that can't be
// had here): it prints what the phone would show.
using UnityEngine;

public class AndroidDialogAndToastBinding : MonoBehaviour
{
    public static AndroidDialogAndToastBinding instance;

    void Awake() => instance = this;

    public void toastShort(string message) => Host.Write($"[toast] {message}");
    public void toastLong(string message) => Host.Write($"[toast largo] {message}");
    public void dialogBoxWithOneButton(string title, string message, string button) => Host.Write($"[dialogo] {title} | {message} | {button}");
}
