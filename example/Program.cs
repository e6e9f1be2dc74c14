// The start: does the host's part that Unity does. It lays out each scene's objects in code and
// turns typed lines ("right 50", "up", "25") into keys held for a number of frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene's objects in code through a name-to-builder table, which Engine.Load runs.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Assigns through the dictionary indexer, so calling it again, as each test does, replaces the
    /// builders instead of failing on duplicate keys.
    /// </summary>
    public static void Registrar()
    {
        Engine.scenes["Menu"] = () =>
        {
            new GameObject("Singleton").AddComponent<MyUnitySingleton>();
            new GameObject("Menu").AddComponent<ControlScene>();
        };
        foreach (string cuarto in new[] { "Cuarto1", "Cuarto2", "Cuarto3", "Cuarto4" })
        {
            // All four rooms share one builder, so they have the same layout and differ only in
            // the name Engine.scene holds.
            Engine.scenes[cuarto] = Cuarto;
        }
        Engine.scenes["FinalF"] = () => new GameObject("FinalF").AddComponent<ControlExit>();
        Engine.scenes["FinalT"] = () => new GameObject("FinalT").AddComponent<ControlExit>();
        Engine.scenes["Creditos"] = () => new GameObject("Creditos").AddComponent<ControlCredits>();
    }

    // The player at the left, then the two items and the exit, three units apart.
    private static void Cuarto()
    {
        GameObject jugador = Crear("Jugador", 0f);
        jugador.AddComponent<PlayerController>();
        // With drag 10 and a 0.02 s step, the engine divides the x velocity by 1 + 10 × 0.02 = 1.2
        // each frame.
        jugador.AddComponent<Rigidbody2D>().drag = 10f;
        jugador.AddComponent<BoxCollider2D>();
        jugador.AddComponent<Animator>();

        Ambiente suelo = Crear("Suelo", 0f).AddComponent<Ambiente>();
        suelo.gameObject.AddComponent<EdgeCollider2D>();
        suelo.marcador = new GameObject("Marcador").AddComponent<Text>();
        // This one description Text is handed to both items.
        Text descripcion = new GameObject("Descripcion").AddComponent<Text>();

        GameObject salida = Crear("Salida", 9f);
        salida.AddComponent<BoxCollider2D>();
        // Added before the Observador, so that it starts first.
        Pasoniveles nivel = salida.AddComponent<Pasoniveles>();
        Observador observador = new GameObject("Observador").AddComponent<Observador>();
        observador.articulo = CrearItem("Articulo", 3f, descripcion);
        observador.money = CrearItem("Money", 6f, descripcion);
        observador.nivel = nivel;
    }

    private static Item CrearItem(string nombre, float x, Text descripcion)
    {
        Item item = Crear(nombre, x).AddComponent<Item>();
        item.gameObject.AddComponent<BoxCollider2D>();
        item.go = new GameObject(nombre + "Luz");
        item.marcador = descripcion;
        return item;
    }

    private static GameObject Crear(string nombre, float x)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.transform.position = new Vector3(x, 0f, 0f);
        return objeto;
    }
}

public static class Program
{
    public static void Main()
    {
        Escenas.Registrar();
        Engine.Load("Menu");
        string linea;
        while (Engine.running && (linea = Console.ReadLine()) != null)
        {
            string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // If the last token is an integer, it is the frame count; otherwise one frame runs.
            // "right 50" holds right for 50 frames, "25" runs 25 frames with nothing held, and an
            // empty line runs one frame with nothing held.
            int frames = partes.Length > 0 && int.TryParse(partes[^1], out int n) ? n : 1;
            // Every integer token is dropped from the keys, not only the last. So "12 up" has the
            // frame count 1 and holds up for that single frame.
            string[] teclas = partes.Where(p => !int.TryParse(p, out _)).ToArray();
            // Checks Engine.running each frame so that a script calling Application.Quit ends the
            // batch at once.
            for (int i = 0; i < frames && Engine.running; i++)
            {
                Engine.Frame(teclas);
            }
            Console.WriteLine(Estado());
        }
    }

    // The scene's name, the player's x and each non-empty Text, on one line.
    private static string Estado()
    {
        // This is null in scenes with no player, such as the menu, and then the x part is left
        // out.
        PlayerController jugador = Object.FindObjectOfType<PlayerController>();
        // The invariant culture keeps the decimal point a dot whatever the machine's locale,
        // giving e.g. x=3.00.
        var partes = new[] { Engine.scene }
            .Concat(jugador == null ? new string[0] : new[] { "x=" + jugador.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture) })
            .Concat(Object.FindObjectsOfType<Text>().Select(t => t.text).Where(t => !string.IsNullOrEmpty(t)).Select(t => t.Replace("\n", " ")));
        return string.Join(" | ", partes);
    }
}
