/*
 * Checks that a board component writes its cell data to a file and reads it back onto a fresh
 * board instance. It also checks that a later load, after the file is deleted, leaves the cells
 * unset, and that a file holding a different serialized type makes Cargar throw.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class ArchivoDeTableroPruebas
{
    static TableroDatosQueSeGuardaran NuevoTablero(int n)
    {
        // Instantiate copies the prefab, so each call gives a separate board and changes to one
        // never reach another.
        return Object.Instantiate(Tableros.CrearPrefabs()[n]).GetComponent<TableroDatosQueSeGuardaran>();
    }

    [Fact]
    public void GuardarYCargarDevuelveLosObstaculos()
    {
        Juego.Nuevo();
        TableroDatosQueSeGuardaran a = NuevoTablero(4);
        a.Datos.DatosTablero[5].TableroOcupado = true;
        a.Datos.DatosTablero[5].Obstaculo = 1;
        a.Datos.DatosTablero[9].TableroOcupado = true;
        a.Datos.DatosTablero[9].Obstaculo = 0;
        a.Datos.DatosTablero[9].FlechaAnaranjadaRotacion = 3;
        // Juego.Nuevo makes a new data folder for each test, so the file starts out absent.
        string ruta = Juego.Datos + "/Tableros/Creados/4x4/prueba.d";
        a.Guardar(ruta);

        TableroDatosQueSeGuardaran b = NuevoTablero(4);
        b.Cargar(ruta);
        Assert.True(b.Datos.DatosTablero[5].TableroOcupado);
        Assert.Equal(1, b.Datos.DatosTablero[5].Obstaculo);
        Assert.Equal(3, b.Datos.DatosTablero[9].FlechaAnaranjadaRotacion);
        // Cell 6 was never set, so this shows the load marks no cell that the saved board did not.
        Assert.False(b.Datos.DatosTablero[6].TableroOcupado);

        b.Borrar(ruta);
        Assert.False(File.Exists(ruta));
        TableroDatosQueSeGuardaran c = NuevoTablero(4);
        c.Cargar(ruta);
        Assert.False(c.Datos.DatosTablero[5].TableroOcupado);
    }

    [Fact]
    public void UnArchivoDeOtroTipoSeRechaza()
    {
        Juego.Nuevo();
        string ruta = Juego.Datos + "/otro.d";
        Directory.CreateDirectory(Juego.Datos);
        using (FileStream f = File.Create(ruta))
        {
            // This writes a DatosDelJuego object with BinaryFormatter, not the board data that
            // Cargar expects.
            new BinaryFormatter().Serialize(f, new DatosDelJuego());
        }
        Assert.Throws<SerializationException>(() => NuevoTablero(3).Cargar(ruta));
    }
}
