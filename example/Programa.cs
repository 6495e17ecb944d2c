// The host's part, as Unity plays it: load the menu scene, run frames, and carry the user's
// actions (one a line, from a file or standard input) to the scene. It holds no game logic: every
// action presses a button, calls a script's public method, types, presses a key or clicks, and the
// scripts do the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared by every step of a run: UltimaEscena and TextosPendientes decide whether the next frame
/// prints the full list of texts or only the changes, and TextosVistos holds what that comparison
/// is made against. Main resets the first two at its start.
/// </summary>
public static class Programa
{
    /// <summary>
    /// Seconds of frames run after each action that did not run frames itself.
    /// </summary>
    const float TiempoTrasAccion = 0.3f;
    /// <summary>
    /// Seconds of frames run once after the menu loads and once after the last action line, so that
    /// Start methods and timed work can finish before the texts are printed.
    /// </summary>
    const float TiempoInicialYFinal = 1f;

    /// <summary>
    /// The Arte.Scripts object seen at the last check. It is compared by reference, so a new scene
    /// is noticed even when its Scripts object has the same name.
    /// </summary>
    static GameObject UltimaEscena;
    static bool TextosPendientes;
    // The texts on screen at the last look: after an action only new or changed ones are printed.
    static Dictionary<Text, string> TextosVistos = new Dictionary<Text, string>();

    /// <summary>
    /// Parses the arguments, builds the menu scene, then feeds one action per line. It returns 2 on
    /// a usage error or a missing actions file, and 0 after help or a finished run. Errors raised
    /// by an action are printed and do not stop the run.
    /// </summary>
    public static int Main(string[] args)
    {
        string datos = null;
        string archivo = null;
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            // The options that take a value read it from the next argument with ++i, so "--dados
            // 3" uses two slots of args.
            if (a == "--datos" || a == "--jugadores" || a == "--dados")
            {
                if (i + 1 >= args.Length)
                {
                    Console.Error.WriteLine("Falta el valor de " + a);
                    return Uso();
                }
                string valor = args[++i];
                if (a == "--datos")
                {
                    datos = valor;
                }
                else
                {
                    int n;
                    // The number is parsed with the invariant culture. It is stored before any
                    // scene is registered or built, so the level scene sees it when it is built.
                    if (!int.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                    {
                        Console.Error.WriteLine(a + " espera un número: " + valor);
                        return Uso();
                    }
                    if (a == "--jugadores") EscenaNivel.Jugadores = n;
                    else EscenaNivel.Dados = n;
                }
            }
            else if (a == "-h" || a == "--help" || a == "--ayuda")
            {
                // Help prints the same usage text but returns 0, unlike the errors that return
                // Uso's 2.
                Uso();
                return 0;
            }
            else if (a.StartsWith("--"))
            {
                // Only arguments starting with two dashes are rejected here. A single-dash
                // argument other than -h falls through and is taken as the actions file.
                Console.Error.WriteLine("Opción desconocida: " + a);
                return Uso();
            }
            else if (archivo == null)
            {
                // The first positional argument is the actions file. A second one is an error.
                archivo = a;
            }
            else
            {
                Console.Error.WriteLine("Sobra el argumento: " + a);
                return Uso();
            }
        }

        TextReader entrada;
        if (archivo != null)
        {
            // This check happens before the host is reset, so a missing file writes nothing to
            // Host.Output.
            if (!File.Exists(archivo))
            {
                Console.Error.WriteLine("No existe el archivo de acciones: " + archivo);
                return 2;
            }
            entrada = new StreamReader(archivo, Encoding.UTF8);
        }
        else
        {
            entrada = Console.In;
        }

        // Setting the encoding can throw on some consoles. The failure is ignored and the default
        // encoding stays.
        try { Console.OutputEncoding = Encoding.UTF8; } catch (Exception) { }

        Host.Reset();
        if (datos != null)
        {
            // GetFullPath makes a relative folder absolute against the current directory.
            Host.PersistentDataPath = Path.GetFullPath(datos);
        }
        // This creates the folder if it is missing and does nothing if it exists. It runs for the
        // default path too.
        Directory.CreateDirectory(Host.PersistentDataPath);

        TextWriter original = Host.Output;
        // From here on, every write to Host.Output goes through the collapser, so repeated
        // identical lines print once with a count. The original writer is put back in the finally
        // block.
        Colapsador salida = new Colapsador(original);
        Host.Output = salida;
        // Static state from an earlier Main call is cleared, so the first scene load counts as
        // new.
        UltimaEscena = null;
        TextosPendientes = false;
        try
        {
            // Both scenes are registered before the load, so a script can switch to the level
            // scene later.
            EscenaMenu.Registrar();
            EscenaNivel.Registrar();
            Host.LoadScene("1Menu principal");
            // Records the menu's Scripts object, so the first frame run by Correr prints the full
            // list of texts.
            RevisarEscena();
            Correr(TiempoInicialYFinal);

            string linea;
            while ((linea = entrada.ReadLine()) != null)
            {
                linea = linea.Trim();
                // Blank lines and lines starting with # are neither run nor echoed.
                if (linea.Length == 0 || linea.StartsWith("#"))
                {
                    continue;
                }
                salida.WriteLine("> " + linea);
                bool esperar = false;
                try
                {
                    // Ejecutar returns true only for "esperar", which has already run its own
                    // frames.
                    esperar = Ejecutar(linea);
                }
                catch (Exception e)
                {
                    // A failing action is reported, and the loop goes on to check the scene and
                    // run frames as usual.
                    salida.WriteLine("[error] " + Describir(e));
                }
                RevisarEscena();
                if (!esperar)
                {
                    Correr(TiempoTrasAccion);
                }
                // When reading from a terminal, show everything so far before the next line.
                if (archivo == null && !Console.IsInputRedirected) salida.Flush();
            }
            // A final second of frames runs after the input ends, so effects of the last action
            // get printed.
            Correr(TiempoInicialYFinal);
        }
        finally
        {
            // Flush writes any pending "(xN)" count and any unfinished line before the original
            // writer comes back.
            salida.Flush();
            Host.Output = original;
            // Only the file reader is disposed. Console.In belongs to the process.
            if (archivo != null) entrada.Dispose();
        }
        return 0;
    }

    static int Uso()
    {
        // Returns 2 so that callers can write "return Uso();".
        Console.Error.WriteLine("Uso: Ejemplo [--datos CARPETA] [--jugadores 2-4] [--dados 1-4] [ARCHIVO_DE_ACCIONES]");
        Console.Error.WriteLine("Sin archivo, las acciones se leen de la entrada estándar, una por línea.");
        return 2;
    }

    /// <summary>Runs frames for that many unscaled seconds; prints the scene's texts after a load.</summary>
    static void Correr(float segundos)
    {
        // The frame count is rounded up, and the 1e-4 absorbs float error. If FrameTime were 0.1,
        // 0.3/0.1 could come out as 3.0000001: without the margin the Ceiling would give 4, with
        // it 3. Zero or negative seconds give no frames.
        int cuadros = (int)Math.Ceiling(segundos / Host.FrameTime - 1e-4);
        for (int i = 0; i < cuadros; i++)
        {
            try
            {
                Host.Step();
            }
            catch (Exception e)
            {
                // An exception in one frame is reported, and the remaining frames still run.
                Host.Output.WriteLine("[error] " + Describir(e));
            }
            // The first frame after a load has run every Start, so the texts are the ones shown;
            // later frames print the texts that appear or change.
            ImprimirTextos(!TextosPendientes);
            // A load that happened during this frame sets TextosPendientes, so the next frame
            // prints every text under a new "[escena]" header.
            RevisarEscena();
        }
    }

    /// <summary>Notes a scene load (each builder sets a new Arte.Scripts).</summary>
    static void RevisarEscena()
    {
        // ReferenceEquals compares identity only. Unity's == would treat a destroyed object as
        // null.
        if (!ReferenceEquals(Arte.Scripts, UltimaEscena))
        {
            UltimaEscena = Arte.Scripts;
            TextosPendientes = true;
        }
    }

    /// <summary>
    /// Prints the scene's active texts that have text: all of them after a load, or (soloCambios)
    /// only those that appeared or changed since the last look.
    /// </summary>
    static void ImprimirTextos(bool soloCambios)
    {
        // The flag is cleared first, so only one full listing follows each load.
        TextosPendientes = false;
        if (!soloCambios)
        {
            Host.Output.WriteLine("[escena] " + Host.ActiveScene);
        }
        // Collects every shown text, printed or not, so that the next look compares against
        // current values. A text that disappears drops out and is printed again if it comes back.
        Dictionary<Text, string> ahora = new Dictionary<Text, string>();
        // Iterates a copy made with ToList. Entries that are null or destroyed are skipped below.
        foreach (GameObject go in Host.SceneObjects.ToList())
        {
            if (go == null || !go.activeInHierarchy) continue;
            Text t = go.GetComponent<Text>();
            if (t == null || string.IsNullOrEmpty(t.text)) continue;
            ahora[t] = t.text;
            string antes;
            // In change mode, a text is skipped when its value equals the one from the last look.
            // For example, "Jugador" changing to "Jugador 2" is printed once.
            if (soloCambios && TextosVistos.TryGetValue(t, out antes) && antes == t.text) continue;
            Host.Output.WriteLine("[texto] " + go.name + ": " + UnaLinea(t.text));
        }
        TextosVistos = ahora;
    }

    static string UnaLinea(string s)
    {
        // Keeps each text on one output line. For example, "a\r\nb" becomes "a / b".
        return s.Replace("\r", "").Replace("\n", " / ");
    }

    /// <summary>Runs one action; true when it already ran frames (esperar).</summary>
    static bool Ejecutar(string linea)
    {
        string orden = linea;
        string resto = "";
        // Splits at the first space or tab. For example, "pulsar Comenzar" gives orden "pulsar"
        // and resto "Comenzar".
        int espacio = linea.IndexOfAny(new[] { ' ', '\t' });
        if (espacio >= 0)
        {
            orden = linea.Substring(0, espacio);
            resto = linea.Substring(espacio + 1).Trim();
        }

        switch (orden)
        {
            // Every case returns false except "esperar", which runs its own frames so that Main
            // adds none.
            case "pulsar":
                Pulsar(Requerir(resto, "pulsar <botón>"));
                return false;
            case "tablero":
                // The number is the child of the list button that is pressed: 0 selects, 1
                // renames, 2 deletes.
                BotonDeLaLista(Requerir(resto, "tablero <nombre>"), 0);
                return false;
            case "editar":
                BotonDeLaLista(Requerir(resto, "editar <nombre>"), 1);
                return false;
            case "borrar":
                BotonDeLaLista(Requerir(resto, "borrar <nombre>"), 2);
                return false;
            case "escribir":
                // No Requerir here: Escribir checks the path itself and allows empty text.
                Escribir(resto);
                return false;
            case "tecla":
                // Enum.Parse ignores case. An unknown key name throws, and Main reports it as an
                // error.
                Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), Requerir(resto, "tecla <KeyCode>"), true));
                return false;
            case "casilla":
                ClickCasilla(Entero(Requerir(resto, "casilla <n>")));
                return false;
            case "destino":
                ClickDestino(Entero(Requerir(resto, "destino <d>")));
                return false;
            case "esperar":
                // The invariant culture makes "0.5" parse the same on every machine.
                float s = float.Parse(Requerir(resto, "esperar <segundos>"), NumberStyles.Float, CultureInfo.InvariantCulture);
                Correr(s);
                return true;
            case "mostrar":
                Mostrar(Requerir(resto, "mostrar <Clase.Campo>"));
                return false;
        }

        if (orden.Contains("."))
        {
            // Any other word with a dot is read as Clase.Metodo. When the line has no space, arg
            // is null and a method without parameters is chosen. Otherwise a method with one
            // parameter is chosen.
            LlamarMetodo(orden, espacio >= 0 ? resto : null);
            return false;
        }
        throw new ArgumentException("acción desconocida: " + orden);
    }

    static string Requerir(string arg, string uso)
    {
        // Returns its argument so that a check can wrap the value in place.
        if (string.IsNullOrEmpty(arg)) throw new ArgumentException("falta el argumento: " + uso);
        return arg;
    }

    static int Entero(string s)
    {
        // Throws FormatException on text that is not a whole number.
        return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    static GameObject Scripts()
    {
        // Unity's == also counts a destroyed Scripts object as null, so both cases are refused.
        if (Arte.Scripts == null) throw new InvalidOperationException("no hay escena cargada");
        return Arte.Scripts;
    }

    static Component Componente(string clase)
    {
        foreach (Component c in Scripts().GetComponents<Component>())
        {
            // Matches the simple type name and takes the first match in component order. The null
            // check skips components that failed to load.
            if (c != null && c.GetType().Name == clase) return c;
        }
        throw new ArgumentException("el objeto Scripts de '" + Host.ActiveScene + "' no tiene el componente " + clase);
    }

    static void Pulsar(string nombre)
    {
        Action accion;
        if (Arte.Botones == null || !Arte.Botones.TryGetValue(nombre, out accion))
        {
            // The error lists the scene's button names in ordinal order, to help with typos.
            string lista = Arte.Botones == null ? "" : string.Join(", ", Arte.Botones.Keys.OrderBy(k => k, StringComparer.Ordinal));
            throw new ArgumentException("no hay botón '" + nombre + "' en '" + Host.ActiveScene + "' (hay: " + lista + ")");
        }
        accion();
    }

    // ---- Clase.Metodo [arg] ----

    // The store's answers to a paid purchase, not buttons: a purchase goes through IAPManager.BuyNoAds.
    static readonly string[] RespuestasDeLaTienda = { "IAPkomhprar.DonacionHecha", "Iappai.CoE" };

    static void LlamarMetodo(string orden, string arg)
    {
        if (RespuestasDeLaTienda.Contains(orden))
        {
            // These two are refused because they stand for the store's answer to a paid purchase.
            throw new InvalidOperationException(orden + " es la respuesta de la tienda a una compra pagada, no un botón (la compra es IAPManager.BuyNoAds)");
        }
        int punto = orden.IndexOf('.');
        // Splits at the first dot. "A.B.C" gives the method name "B.C", which matches no method.
        string clase = orden.Substring(0, punto);
        string metodo = orden.Substring(punto + 1);
        Component c = Componente(clase);
        int parametros = arg == null ? 0 : 1;
        MethodInfo[] candidatos = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m.Name == metodo).ToArray();
        if (candidatos.Length == 0)
        {
            throw new ArgumentException(clase + " no tiene el método público " + metodo);
        }
        // Overloads are chosen by parameter count only, and the first public method with that
        // count wins.
        MethodInfo elegido = candidatos.FirstOrDefault(m => m.GetParameters().Length == parametros);
        if (elegido == null)
        {
            // The message reports the count of the first candidate only.
            throw new ArgumentException(clase + "." + metodo + " espera " + candidatos[0].GetParameters().Length + " argumento(s)");
        }
        object[] valores = parametros == 0 ? new object[0] : new[] { Convertir(arg, elegido.GetParameters()[0].ParameterType) };
        try
        {
            // The game method runs on the Scripts component found by Componente.
            elegido.Invoke(c, valores);
        }
        catch (TargetInvocationException e) when (e.InnerException != null)
        {
            // Rethrows the inner exception with its own stack trace, so Describir can name the
            // game method that failed.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    static object Convertir(string arg, Type tipo)
    {
        if (tipo == typeof(string)) return arg;
        if (tipo == typeof(int)) return int.Parse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture);
        if (tipo == typeof(float)) return float.Parse(arg, NumberStyles.Float, CultureInfo.InvariantCulture);
        if (tipo == typeof(double)) return double.Parse(arg, NumberStyles.Float, CultureInfo.InvariantCulture);
        // bool.Parse ignores case, so "True" and "false" both work. Enums are parsed ignoring case
        // too.
        if (tipo == typeof(bool)) return bool.Parse(arg);
        if (tipo.IsEnum) return Enum.Parse(tipo, arg, true);
        throw new ArgumentException("no sé pasar un argumento de tipo " + tipo.Name);
    }

    // ---- escribir <Clase.Campo> <texto> ----

    static void Escribir(string resto)
    {
        int espacio = resto.IndexOfAny(new[] { ' ', '\t' });
        // Only the first space or tab splits path from text, so the text keeps its inner spaces.
        // Without text the field is set to empty.
        string ruta = espacio < 0 ? resto : resto.Substring(0, espacio);
        string texto = espacio < 0 ? "" : resto.Substring(espacio + 1);
        Requerir(ruta, "escribir <Clase.Campo> <texto>");
        InputField campo = Valor(ruta) as InputField;
        if (campo == null) throw new ArgumentException(ruta + " no es un InputField");
        // A hidden or disabled field is refused, just as a user could not type into it.
        if (!campo.gameObject.activeInHierarchy) throw new InvalidOperationException(ruta + " no está a la vista");
        if (!campo.interactable) throw new InvalidOperationException(ruta + " no está habilitado");
        campo.text = texto;
        // After setting the text, onEndEdit is called with it, as when editing ends, so the
        // end-of-edit listeners run.
        campo.onEndEdit.Invoke(texto);
    }

    // ---- tablero / editar / borrar <nombre> ----

    static void BotonDeLaLista(string nombre, int hijo)
    {
        List<BotonCreado> botones = new List<BotonCreado>();
        foreach (GameObject go in Host.SceneObjects.ToList())
        {
            if (go == null || !go.activeInHierarchy) continue;
            BotonCreado b = go.GetComponent<BotonCreado>();
            if (b == null) continue;
            // The label is the button's first child, and names must match exactly, including case.
            Text etiqueta = go.transform.childCount > 0 ? go.transform.GetChild(0).GetComponent<Text>() : null;
            if (etiqueta != null && etiqueta.text == nombre) botones.Add(b);
        }
        if (botones.Count == 0) throw new ArgumentException("no hay a la vista un tablero llamado '" + nombre + "' en la lista");
        // Several matches means boards with the same name are shown under more than one open size.
        if (botones.Count > 1) throw new ArgumentException("hay " + botones.Count + " tableros llamados '" + nombre + "' a la vista; abre solo un tamaño");
        BotonCreado boton = botones[0];
        // The list buttons are clones made at run time; their listeners are BotonCreado's own
        // methods (the button itself, its edit child 1 and its delete child 2).
        if (hijo == 0)
        {
            // Selecting calls BotonSeleccionar directly, with no check on a child.
            boton.BotonSeleccionar();
            return;
        }
        if (boton.transform.childCount <= hijo) throw new InvalidOperationException("el botón de '" + nombre + "' no tiene el hijo " + hijo);
        GameObject h = boton.transform.GetChild(hijo).gameObject;
        // An inactive edit or delete child means the list does not offer that action for this
        // board, so it is refused.
        if (!h.activeInHierarchy) throw new InvalidOperationException("el tablero '" + nombre + "' no se puede " + (hijo == 1 ? "renombrar" : "borrar") + " desde la lista");
        if (hijo == 1) boton.BotonCambiarNombre();
        else boton.BotonEliminar();
    }

    // ---- casilla <n> / destino <d> ----

    static VentanaTableroEditarTablero Editor()
    {
        return (VentanaTableroEditarTablero)Componente("VentanaTableroEditarTablero");
    }

    static void Click(Camera cam, Transform objetivo)
    {
        // WorldToScreenPoint gives pixel x and y plus a depth in z. The depth is dropped before
        // the click.
        Vector3 p = cam.WorldToScreenPoint(objetivo.position);
        Host.Click(new Vector3(p.x, p.y, 0));
    }

    static void ClickCasilla(int n)
    {
        // The board comes from TableroActualizarTablero.PrefabTablero, which the menu builder
        // leaves null for the scripts to fill. It is null until a board is shown.
        GameObject tablero = Scripts().GetComponent<TableroActualizarTablero>().PrefabTablero;
        if (tablero == null) throw new InvalidOperationException("no hay tablero a la vista");
        Transform papa = tablero.GetComponent<TableroValoresPorDefecto>().PapaCuadrados.transform;
        // n is the square's sibling index under PapaCuadrados. The valid range follows from
        // childCount.
        if (n < 0 || n >= papa.childCount) throw new ArgumentException("el tablero tiene las casillas 0.." + (papa.childCount - 1));
        Click(Editor().camara, papa.GetChild(n));
    }

    static void ClickDestino(int d)
    {
        VentanaTableroEditarTablero e = Editor();
        GameObject contenedor = e.DestinoUltimaFlechaContenedor;
        // The container must be shown. Only the first eight children are addressed directly; d + 8
        // is the highlight for the same direction.
        if (!contenedor.activeInHierarchy) throw new InvalidOperationException("los destinos de la flecha no están a la vista");
        if (d < 0 || d > 7) throw new ArgumentException("los destinos van de 0 a 7");
        Transform marcador = contenedor.transform.GetChild(d);
        // With 1 arrow only the highlight d + 8 is on
        if (!marcador.gameObject.activeInHierarchy) marcador = contenedor.transform.GetChild(d + 8);
        if (!marcador.gameObject.activeInHierarchy) throw new InvalidOperationException("el destino " + d + " no está a la vista");
        Click(e.camara, marcador);
    }

    // ---- mostrar <Clase.Campo[.Sub|[i]]...> ----

    static void Mostrar(string ruta)
    {
        // Formatting starts at depth 0, so lists and data classes unfold up to three levels.
        Host.Output.WriteLine("[mostrar] " + ruta + ": " + Formatear(Valor(ruta), 0));
    }

    static object Valor(string ruta)
    {
        // A path such as
        // "VentanaTableroAleatorioFalsoSelecTablero.Datos.datos[8].TablerosCreados[0].NombreDelTablero"
        // starts at that component. It then follows each member name and each list index in turn.
        int punto = ruta.IndexOf('.');
        // Rejects a path with no dot and a path that starts with a dot.
        if (punto <= 0) throw new ArgumentException("se espera Clase.Campo: " + ruta);
        object actual = Componente(ruta.Substring(0, punto));
        string camino = ruta.Substring(punto + 1);
        int i = 0;
        while (i < camino.Length)
        {
            // Dots are separators only, so "a..b" and "a.[0]" both walk cleanly.
            if (camino[i] == '.') { i++; continue; }
            if (camino[i] == '[')
            {
                int fin = camino.IndexOf(']', i);
                if (fin < 0) throw new ArgumentException("falta ']' en " + ruta);
                int indice = Entero(camino.Substring(i + 1, fin - i - 1));
                // IList covers arrays and List<T> alike.
                IList lista = actual as IList;
                if (lista == null) throw new ArgumentException("no es una lista: " + camino.Substring(0, i));
                if (indice < 0 || indice >= lista.Count) throw new ArgumentException("índice " + indice + " fuera de 0.." + (lista.Count - 1));
                actual = lista[indice];
                i = fin + 1;
                continue;
            }
            int j = i;
            while (j < camino.Length && camino[j] != '.' && camino[j] != '[') j++;
            string miembro = camino.Substring(i, j - i);
            // The null check comes before the member lookup, so a broken path names the member it
            // failed on.
            if (actual == null) throw new NullReferenceException("valor nulo antes de ." + miembro);
            actual = Miembro(actual, miembro);
            i = j;
        }
        return actual;
    }

    static object Miembro(object o, string nombre)
    {
        // Private and static members are reachable too. Fields are tried before properties, and
        // indexed properties are skipped.
        const BindingFlags F = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        Type t = o.GetType();
        FieldInfo f = t.GetField(nombre, F);
        if (f != null) return f.GetValue(o);
        PropertyInfo p = t.GetProperty(nombre, F);
        if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(o);
        throw new ArgumentException(t.Name + " no tiene el campo " + nombre);
    }

    static string Formatear(object v, int profundidad)
    {
        if (v == null) return "null";
        // Destroyed Unity objects are checked first. Otherwise the Text and Component cases below
        // would read a dead object.
        if (v is UnityEngine.Object uo && uo == null) return "null (destruido)";
        if (v is Text t) return t.text;
        if (v is InputField inp) return inp.text;
        if (v is string s) return s;
        if (v is float fl) return fl.ToString(CultureInfo.InvariantCulture);
        if (v is double d) return d.ToString(CultureInfo.InvariantCulture);
        if (v is GameObject go) return go.name + (go.activeInHierarchy ? " (activo)" : " (inactivo)");
        if (v is Component c) return c.gameObject.name + " (" + c.GetType().Name + ")";
        if (v is TextAsset ta) return ta.name;
        if (v is IList lista)
        {
            // Lists at depth 3 or deeper show only their count, which keeps output short and stops
            // cycles.
            if (profundidad > 2) return "[" + lista.Count + " elementos]";
            List<string> partes = new List<string>();
            foreach (object e in lista) partes.Add(Formatear(e, profundidad + 1));
            return "[" + string.Join(", ", partes) + "]";
        }
        Type tipo = v.GetType();
        // Classes without a namespace are taken as the game's data and expanded field by field.
        // Unity and System types have namespaces and fall through to ToString.
        if (!tipo.IsPrimitive && !tipo.IsEnum && tipo.Namespace == null && tipo.IsClass && profundidad <= 2)
        {
            // A [Serializable] data class of the game: its public fields.
            List<string> partes = new List<string>();
            foreach (FieldInfo f in tipo.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                partes.Add(f.Name + "=" + Formatear(f.GetValue(v), profundidad + 1));
            }
            return "{" + string.Join(", ", partes) + "}";
        }
        return UnaLinea(Convert.ToString(v, CultureInfo.InvariantCulture));
    }

    static string Describir(Exception e)
    {
        // Unwraps reflection and task wrappers to reach the real exception.
        while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
        {
            e = e.InnerException;
        }
        string donde = "";
        System.Diagnostics.StackTrace pila = new System.Diagnostics.StackTrace(e, true);
        foreach (System.Diagnostics.StackFrame marco in pila.GetFrames() ?? new System.Diagnostics.StackFrame[0])
        {
            MethodBase m = marco.GetMethod();
            if (m == null || m.DeclaringType == null) continue;
            // The host's own refusals (unknown button, not on screen...) need no place.
            if (m.DeclaringType.Assembly == typeof(Programa).Assembly) break;
            if (m.DeclaringType.Assembly == typeof(object).Assembly || (m.DeclaringType.Namespace ?? "").StartsWith("System")) continue;
            // File and line are shown only when symbol information gives a file name.
            string archivo = marco.GetFileName();
            donde = " (en " + m.DeclaringType.Name + "." + m.Name
                + (archivo != null ? ", " + Path.GetFileName(archivo) + ":" + marco.GetFileLineNumber() : "") + ")";
            break;
        }
        return e.GetType().Name + ": " + UnaLinea(e.Message) + donde;
    }
}

/// <summary>
/// Writes each line through to the wrapped writer, but a line equal to the one before it is only
/// counted; when the run ends, one line "(xN)" tells how many times in a row it was written.
/// </summary>
public class Colapsador : TextWriter
{
    readonly TextWriter destino;
    /// <summary>
    /// parcial holds the characters of the current line until a newline arrives.
    /// </summary>
    readonly StringBuilder parcial = new StringBuilder();
    /// <summary>
    /// ultima is the last line written through. repeticiones counts its run, including the first
    /// copy.
    /// </summary>
    string ultima;
    int repeticiones;

    public Colapsador(TextWriter destino)
    {
        this.destino = destino;
    }

    public override Encoding Encoding { get { return destino.Encoding; } }

    public override void Write(char value)
    {
        // Each write passes through here one character at a time, so lines are cut only at '\n'.
        if (value == '\n')
        {
            string linea = parcial.ToString();
            // A trailing '\r' is dropped, so "\r\n" and "\n" endings compare equal.
            if (linea.EndsWith("\r")) linea = linea.Substring(0, linea.Length - 1);
            parcial.Clear();
            Linea(linea);
        }
        else
        {
            parcial.Append(value);
        }
    }

    public override void Write(string value)
    {
        // A null string writes nothing.
        if (value == null) return;
        foreach (char ch in value) Write(ch);
    }

    public override void WriteLine(string value)
    {
        // Always ends with '\n', whatever NewLine the writer has, so Write(char) sees the line
        // end.
        Write(value);
        Write('\n');
    }

    /// <summary>
    /// For example, "a", "a", "a", "b" writes "a", then "(x3)", then "b".
    /// </summary>
    void Linea(string linea)
    {
        if (ultima != null && linea == ultima)
        {
            repeticiones++;
            return;
        }
        CerrarRepeticion();
        destino.WriteLine(linea);
        ultima = linea;
        repeticiones = 1;
    }

    void CerrarRepeticion()
    {
        // A single line has no count. The reset lets Linea start the next run at 1.
        if (repeticiones > 1) destino.WriteLine("(x" + repeticiones + ")");
        repeticiones = 0;
    }

    /// <summary>Writes the pending count and any unfinished line; the next equal line starts a new run.</summary>
    public override void Flush()
    {
        // An unfinished line is written as if it had ended.
        if (parcial.Length > 0)
        {
            string resto = parcial.ToString();
            parcial.Clear();
            Linea(resto);
        }
        CerrarRepeticion();
        // Forgetting ultima means a line equal to the one before the flush is written again, not
        // counted.
        ultima = null;
        destino.Flush();
    }
}
