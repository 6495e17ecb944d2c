// What a scene holds only as art: blank placeholders (objects, texts, images, buttons, sprites,
// materials), the language files, and the scene's named buttons with the listeners they run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Arte
{
    // El objeto con los scripts de la escena cargada (lo pone cada escena)
    public static GameObject Scripts;
    // Botones con nombre de la escena: lo que corre al pulsarlos
    public static Dictionary<string, Action> Botones = new Dictionary<string, Action>();

    public static GameObject Objeto(string nombre, Transform padre = null, bool activo = true)
    {
        GameObject go = new GameObject(nombre);
        if (padre != null) go.transform.SetParent(padre, false);
        if (!activo) go.SetActive(false);
        return go;
    }

    public static Text Texto(string nombre, Transform padre = null, string texto = "")
    {
        Text t = Objeto(nombre, padre).AddComponent<Text>();
        t.text = texto;
        return t;
    }

    public static Image Imagen(string nombre, Transform padre = null)
    {
        return Objeto(nombre, padre).AddComponent<Image>();
    }

    public static Button Boton(string nombre, Transform padre = null)
    {
        return Imagen(nombre, padre).gameObject.AddComponent<Button>();
    }

    public static Sprite Sprite(string nombre)
    {
        return UnityEngine.Sprite.Create(nombre);
    }

    public static Material Material(string nombre, Color color)
    {
        UnityEngine.Material m = new UnityEngine.Material();
        m.name = nombre;
        m.color = color;
        return m;
    }

    public static TextAsset Idioma(string archivo)
    {
        TextAsset t = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Idiomas", archivo)));
        t.name = Path.GetFileNameWithoutExtension(archivo);
        return t;
    }

    // Cada campo público aún vacío de tipo arte (y cada hueco vacío de sus arrays) recibe un
    // marcador en blanco con el nombre del campo
    public static void Rellenar(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType.IsArray)
            {
                Array lista = f.GetValue(c) as Array;
                Type tipo = f.FieldType.GetElementType();
                if (lista == null || !EsArte(tipo)) continue;
                for (int i = 0; i < lista.Length; i++)
                {
                    if (Vacio(lista.GetValue(i))) lista.SetValue(Marcador(tipo, f.Name + " " + i), i);
                }
            }
            else if (EsArte(f.FieldType) && Vacio(f.GetValue(c)))
            {
                f.SetValue(c, Marcador(f.FieldType, f.Name));
            }
        }
    }

    static readonly Type[] TiposDeArte = {
        typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(Text), typeof(Image),
        typeof(Button), typeof(InputField), typeof(ScrollRect), typeof(Scrollbar), typeof(Camera),
        typeof(Sprite), typeof(Material)
    };

    static bool EsArte(Type tipo)
    {
        return Array.IndexOf(TiposDeArte, tipo) >= 0;
    }

    static bool Vacio(object valor)
    {
        return valor == null || (valor is UnityEngine.Object o && o == null);
    }

    static object Marcador(Type tipo, string nombre)
    {
        if (tipo == typeof(GameObject)) return Objeto(nombre);
        if (tipo == typeof(Transform) || tipo == typeof(RectTransform)) return Objeto(nombre).transform;
        if (tipo == typeof(Text)) return Texto(nombre);
        if (tipo == typeof(Image)) return Imagen(nombre);
        if (tipo == typeof(Button)) return Boton(nombre);
        if (tipo == typeof(Sprite)) return Sprite(nombre);
        if (tipo == typeof(Material)) return Material(nombre, Color.white);
        // InputField, ScrollRect, Scrollbar, Camera: un objeto con ese componente
        return Objeto(nombre).AddComponent(tipo);
    }
}
