/*
 * Plays each scene through the same builders as the start: it holds keys frame by frame with
 * Engine.Frame and reads the result from the scene objects, Engine.scene and Principal's static
 * state. Cargar must come first in each scene test; it re-registers the scenes, resets Principal,
 * sets running back to true, loads the scene and runs one empty frame. IrA, Elegir and Cuarto
 * build on each other. They walk to an x, then press and release up there, then keep walking right
 * until the scene changes. Two tests call Historial or Principal directly, with no scene loaded.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Plays the scenes as the start lays them out. Principal is static, so the tests stay in this one
// class, which xunit runs one test at a time.
public class JuegoTests
{
    private static void Cargar(string escena)
    {
        Escenas.Registrar();
        Principal.Reset();
        // The credits test ends with Application.Quit having set running to false, so it is set
        // back here.
        Engine.running = true;
        Engine.Load(escena);
        // The empty frame runs the Start calls queued during the load before any key is held. It
        // also leaves nothing held, so the test's first key counts as newly pressed.
        Engine.Frame();
    }

    private static void Jugar(int frames, params string[] teclas)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(teclas);
        }
    }

    private static Transform Jugador => Object.FindObjectOfType<PlayerController>().transform;

    private static Item Buscar(string nombre) => Object.FindObjectsOfType<Item>().First(i => i.name == nombre);

    // Walks to x and lets go there.
    private static void IrA(float x)
    {
        string tecla = Jugador.position.x < x ? "right" : "left";
        // Stops within 0.1 of x, or after 1000 frames if the player never gets that close.
        for (int i = 0; i < 1000 && Math.Abs(Jugador.position.x - x) > 0.1f; i++)
        {
            Jugar(1, tecla);
        }
        Jugar(10);
    }

    private static void Elegir(float x)
    {
        IrA(x);
        // Up is held for one frame and released in the next, which is the frame where
        // GetButtonUp("Vertical") is true.
        Jugar(1, "up");
        Jugar(1);
    }

    // Picks the item, then walks right until the next scene is loaded.
    private static void Cuarto(string item)
    {
        // The builder puts Money at x 6 and Articulo at x 3.
        Elegir(item == "Money" ? 6f : 3f);
        string escena = Engine.scene;
        // Engine.scene changes only at the end of the frame whose scripts asked for the next
        // scene, so the loop stops right after the load.
        for (int i = 0; i < 1000 && Engine.scene == escena; i++)
        {
            Jugar(1, "right");
        }
    }

    [Fact]
    public void UnaTeclaEnElMenuCargaElCuarto1MedioSegundoDespues()
    {
        Cargar("Menu");
        Jugar(1, "down");
        // Half a second is 25 steps of 0.02 s. A call queued in the key's frame therefore runs in
        // the 25th frame after it, which is the Jugar(1) below.
        Jugar(24);
        Assert.Equal("Menu", Engine.scene);
        Jugar(1);
        Assert.Equal("Cuarto1", Engine.scene);
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.NotNull(Object.FindObjectOfType<MyUnitySingleton>());
    }

    [Fact]
    public void LasFlechasMuevenAlJugadorYLoGiran()
    {
        Cargar("Cuarto1");
        Jugar(20, "left");
        Assert.True(Jugador.position.x < 0f);
        Assert.Equal(-1f, Jugador.localScale.x);
        Jugar(60, "right");
        Assert.True(Jugador.position.x > 0f);
        Assert.Equal(1f, Jugador.localScale.x);
    }

    [Fact]
    public void MoveFijaLaVelocidadHorizontalYGuardaLaVertical()
    {
        Cargar("Cuarto1");
        PlayerController jugador = Object.FindObjectOfType<PlayerController>();
        Rigidbody2D cuerpo = jugador.GetComponent<Rigidbody2D>();
        cuerpo.velocity = new Vector2(0f, 2f);
        jugador.Move(false);
        Assert.Equal((-10f, 2f), (cuerpo.velocity.x, cuerpo.velocity.y));
        jugador.Move(true);
        Assert.Equal((10f, 2f), (cuerpo.velocity.x, cuerpo.velocity.y));
    }

    [Fact]
    public void PisarUnItemMuestraSuDescripcionYSalirLaBorra()
    {
        Cargar("Cuarto1");
        Item articulo = Buscar("Articulo");
        IrA(3f);
        Assert.True(articulo.go.GetComponent<Renderer>().enabled);
        Assert.Contains("palomas", articulo.marcador.text);
        // At 4.5 the player is 1.5 from the item at 3, beyond the one-unit trigger range, so the
        // exit message fires.
        IrA(4.5f);
        Assert.False(articulo.go.GetComponent<Renderer>().enabled);
        Assert.Equal("", articulo.marcador.text);
        Cuarto("Articulo");
        IrA(6f);
        Assert.Contains("collar de perlas", Buscar("Money").marcador.text);
    }

    [Fact]
    public void SoltarArribaSobreUnItemLoEligeYBloqueaElOtro()
    {
        Cargar("Cuarto1");
        Elegir(6f);
        Elegir(3f);
        // Only the first choice is kept; the second Elegir, on the other item, records nothing.
        Assert.Equal(new object[] { 1 }, Principal.GetHistorial().GetElecciones().ToArray());
        Assert.Equal(1, Principal.GetMarcador());
        Cargar("Cuarto1");
        Elegir(3f);
        Elegir(6f);
        Assert.Equal(new object[] { 0 }, Principal.GetHistorial().GetElecciones().ToArray());
        Assert.Equal(0, Principal.GetMarcador());
    }

    [Fact]
    public void ElMarcadorMuestraMilPorCadaDinero()
    {
        Cargar("Cuarto1");
        Cuarto("Money");
        Cuarto("Money");
        // The loop in Cuarto ends on the frame that loads the new room, before that room's scripts
        // have run, so one more frame runs them.
        Jugar(1);
        Assert.Equal("2000", Object.FindObjectOfType<Ambiente>().marcador.text);
    }

    [Fact]
    public void LaSalidaSeAbreTrasElegirYLlevaAlFinalQueGananLasElecciones()
    {
        // The exit's collider starts disabled, so walking onto it before choosing leaves the room
        // loaded.
        Cargar("Cuarto1");
        IrA(9f);
        Assert.Equal("Cuarto1", Engine.scene);
        Assert.False(Object.FindObjectOfType<Pasoniveles>().boxCollider.enabled);
        Cuarto("Money");
        Assert.Equal("Cuarto2", Engine.scene);
        Cuarto("Money");
        Cuarto("Money");
        Cuarto("Articulo");
        // Three Money picks and one Articulo lead to FinalT, while two of each lead to FinalF
        // below.
        Assert.Equal("FinalT", Engine.scene);

        Cargar("Cuarto1");
        foreach (string item in new[] { "Money", "Articulo", "Money", "Articulo" })
        {
            Cuarto(item);
        }
        Assert.Equal("FinalF", Engine.scene);
    }

    [Fact]
    public void UnaTeclaEnElFinalLlevaALosCreditos()
    {
        Cargar("FinalF");
        Jugar(1, "up");
        Jugar(25);
        Assert.Equal("Creditos", Engine.scene);
    }

    [Fact]
    public void EnLosCreditosLaFlechaHorizontalReiniciaYLaVerticalSale()
    {
        Cargar("Creditos");
        Principal.AddMoneda();
        Principal.GetHistorial().registrarEleccion(1);
        // Holding left for 26 frames covers the key's frame and the 25 that follow it.
        Jugar(26, "left");
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal(0, Principal.GetMarcador());
        Assert.Empty(Principal.GetHistorial().GetElecciones());
        Jugar(1, "up");
        Jugar(25);
        IrA(3f);
        Assert.Equal("Cuarto1", Engine.scene);
        Assert.Contains("palomas", Buscar("Articulo").marcador.text);

        Cargar("Creditos");
        // Down in the credits quits at once, with no delay before running turns false.
        Jugar(1, "down");
        Assert.False(Engine.running);
    }

    [Fact]
    public void HistorialMuestraLasEleccionesYLosDesbloqueos()
    {
        Historial historial = new Historial();
        historial.registrarEleccion(0);
        historial.registrarEleccion(1);
        historial.registrarEleccion(1);
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        historial.mostrarElecciones();
        historial.mostrarDesbloqueos();
        // Carriage returns are stripped, so the comparison holds whatever line ending the platform
        // writes.
        Assert.Equal("011\n3\nTrue\nTrue\nTrue\nFalse\nFalse\n", salida.ToString().Replace("\r", ""));
    }

    [Fact]
    public void VerificarFinalEsperaAQueSeTermineElCuartoCuarto()
    {
        Principal.Reset();
        for (int i = 0; i < 3; i++)
        {
            Principal.AddMoneda();
            Principal.GetHistorial().registrarEleccion(1);
        }
        // Gives -1 while only three choices are registered; the fourth turns it into a result.
        Assert.Equal(-1, Principal.VerificarFinal());
        Principal.GetHistorial().registrarEleccion(0);
        Assert.Equal(1, Principal.VerificarFinal());
    }
}
