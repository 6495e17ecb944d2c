// The board prefabs of both scenes (one per size), as the scripts walk them: squares named by
// index, tag "Cuadrado", a collider each, laid on a unit grid in a snake path; one icon per square.
// Also the board's art and defaults that both scenes share: icon turns, colours, obstacle options.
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

    // Los obstáculos 0..5, en el orden de los datos del tablero
    public static readonly string[] Obstaculos = { "Flecha anaranjada", "Stop", "Cambiar de posición", "Todos se juntan", "Volver al inicio", "Posición aleatoria" };

    // Las opciones del tablero aleatorio mientras el menú no guardó otras: los seis obstáculos
    public static DatosDelJuego OpcionesPorDefecto()
    {
        DatosDelJuego d = new DatosDelJuego();
        d.MisDatos = new xd[6];
        for (int i = 0; i < 6; i++) d.MisDatos[i] = new xd { NombreDelObstaculo = Obstaculos[i], Mostrar = true, Cantidad = 2 };
        d.ModoFlechas = 3;
        return d;
    }

    // Imágenes (Arte.Rellenar las pone) y giros de los iconos del tablero
    public static void RellenarExtras(VentanaTableroExtras extras)
    {
        extras.ImagenesDeLos5Obstaculos = new Sprite[6];
        extras.RotacionesDeLosIconosPorDefectoDelTablero = new[] {
            new Vector3(0, 0, -90), Vector3.zero, new Vector3(0, 0, 90), new Vector3(0, 0, 180), Vector3.zero
        };
        extras.RotacionesDeLasFlechasAnaranjadas = new Vector3[8];
        for (int d = 0; d < 8; d++) extras.RotacionesDeLasFlechasAnaranjadas[d] = new Vector3(0, 0, -45 * d);
    }

    // Colores: 0-5 obstáculos, 6 icono por defecto, 8 icono con tag 1, 9 diamante
    public static void RellenarColores(VentanaTableroColoresDelTablero colores)
    {
        Color[] paleta = {
            new Color(1f, 0.5f, 0f), Color.red, Color.magenta, Color.cyan, new Color(0.5f, 0f, 1f),
            Color.green, Color.white, Color.gray, Color.yellow, new Color(0.02f, 0.68f, 1f)
        };
        colores.Acceder = new ColorDelTablero[10];
        for (int i = 0; i < 10; i++) colores.Acceder[i] = new ColorDelTablero { ColorSeleccionado = paleta[i] };
    }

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
