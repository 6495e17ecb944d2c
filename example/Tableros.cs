// The board prefabs of both scenes (one per size), as the scripts walk them: squares named by
// index, tag "Cuadrado", a collider each, laid on a unit grid in a snake path; one icon per square.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Tableros
{
    // Los 8 desplazamientos hacia la casilla vecina (0 arriba +z, luego en el sentido del reloj);
    // y = +1: un rayo de 4 hacia abajo desde ahí toca el collider de la vecina
    public static Vector3[] Direcciones = {
        new Vector3(0, 1, 1), new Vector3(1, 1, 1), new Vector3(1, 1, 0), new Vector3(1, 1, -1),
        new Vector3(0, 1, -1), new Vector3(-1, 1, -1), new Vector3(-1, 1, 0), new Vector3(-1, 1, 1)
    };

    // 13 lugares (índice = tamaño), del 3 al 10 con su prefab
    public static GameObject[] CrearPrefabs()
    {
        GameObject[] prefabs = new GameObject[13];
        for (int n = 3; n <= 10; n++)
        {
            prefabs[n] = Host.AsPrefab(Crear(n));
        }
        return prefabs;
    }

    static GameObject Crear(int n)
    {
        GameObject raiz = new GameObject("Tablero " + n + "x" + n);
        TableroValoresPorDefecto valores = raiz.AddComponent<TableroValoresPorDefecto>();
        TableroDatosQueSeGuardaran datos = raiz.AddComponent<TableroDatosQueSeGuardaran>();
        GameObject cuadrados = Arte.Objeto("PapaCuadrados", raiz.transform);
        GameObject iconos = Arte.Objeto("PapaIconosDelTablero", raiz.transform);
        Material material = Arte.Material("Casilla", Color.white);

        valores.PapaCuadrados = cuadrados;
        valores.PapaIconosDelTablero = iconos;
        valores.RaizCuadrada = n;
        valores.TamanioDeEsteTablero = n * n;
        valores.PosicionesDondeGenerareElNuevoTablero = new List<int>();
        valores.Rotaciones = new int[n * n];
        valores.BordesCelestes = Arte.Objeto("BordesCelestes", raiz.transform, false);
        datos.Datos = new DatosDeUnTablero();
        datos.Datos.DatosTablero = new DatosDeCasilla[n * n];

        List<int> diamantes = new List<int>();
        for (int i = 0; i < n * n; i++)
        {
            // Camino en serpiente: filas pares hacia +x, impares hacia -x
            int fila = i / n;
            int columna = fila % 2 == 0 ? i % n : n - 1 - i % n;
            Vector3 lugar = new Vector3(columna, 0, fila);

            GameObject cuadrado = Arte.Objeto(i.ToString(), cuadrados.transform);
            cuadrado.tag = "Cuadrado";
            cuadrado.transform.localPosition = lugar;
            cuadrado.AddComponent<BoxCollider>().size = new Vector3(1, 0.2f, 1);
            cuadrado.AddComponent<MeshRenderer>().material = material;

            Image icono = Arte.Imagen(i.ToString(), iconos.transform);
            icono.tag = i % 5 == 4 ? "1" : "0";
            icono.transform.localPosition = lugar + new Vector3(0, 0.11f, 0);

            // 0 avanza a +x, 2 a -x, 1 al final de la fila (sube a +z)
            valores.Rotaciones[i] = i % n == n - 1 ? 1 : (fila % 2 == 0 ? 0 : 2);
            valores.PosicionesDondeGenerareElNuevoTablero.Add(i);
            datos.Datos.DatosTablero[i] = new DatosDeCasilla();
            if (i % 6 == 0) diamantes.Add(i);
        }
        valores.PosicionDeLosDiamates = diamantes.ToArray();
        return raiz;
    }
}
