using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class TableroDatosQueSeGuardaran : MonoBehaviour
{
    // Los datos de cada cuadrado del tablero
    public DatosDeUnTablero Datos;

    public void Guardar(string ruta)
    {
        // Creo la carpeta si no existe
        if (!Directory.Exists(Path.GetDirectoryName(ruta)))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
        }

        BinaryFormatter Guardado = new BinaryFormatter();
        FileStream Ruta_Del_Archivo = File.Create(ruta);

        Guardado.Serialize(Ruta_Del_Archivo, Datos);
        Ruta_Del_Archivo.Close();

        print("Guarde el tablero: " + ruta);
    }

    public void Cargar(string ruta)
    {
        if (File.Exists(ruta))
        {
            BinaryFormatter Guardado = new BinaryFormatter();
            // Solo los tipos del tablero; otro tipo lanza SerializationException
            Guardado.Binder = new EnlazadorTiposPermitidos(typeof(DatosDeUnTablero), typeof(DatosDeCasilla), typeof(DatosDeCasilla[]));
            FileStream Ruta_Del_Archivo = File.OpenRead(ruta);

            Datos = Guardado.Deserialize(Ruta_Del_Archivo) as DatosDeUnTablero;
            Ruta_Del_Archivo.Close();

            print("Cargue el tablero: " + ruta);
        }
        else
        {
            // Me quedo con los datos del prefab
            print("No puedo cargar el tablero, no existe: " + ruta);
        }
    }

    public void Borrar(string ruta)
    {
        if (File.Exists(ruta))
        {
            File.Delete(ruta);
        }

        print("Borre el tablero: " + ruta);
    }
}

[System.Serializable]
public class DatosDeUnTablero
{
    public DatosDeCasilla[] DatosTablero;
}

[System.Serializable]
public class DatosDeCasilla
{
    public bool TableroOcupado;
    // 0 flecha anaranjada, 1 Stop, 2 cambiar de lugar, 3 todos se juntan, 4 al inicio, 5 posición aleatoria; -1 libre (diamante o destino de flecha)
    public int Obstaculo;
    // 0-7 dirección de la flecha anaranjada; 8 = diamante / destino de flecha
    public int FlechaAnaranjadaRotacion;
}
