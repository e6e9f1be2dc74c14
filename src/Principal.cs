/*
 * Lazily created static instance that holds the coin count, the Historial and a status flag shared
 * across scenes. Each static method creates the instance on first use, so callers never need to
 * set it up.
 */
using UnityEngine;

public class Principal
{
    private static Principal principal;
    private int marcador;
    private Historial historial;
    private bool estado;

    private Principal()
    {
        marcador = 0;
        estado = true;
        historial = new Historial();
    }
    public static int GetMarcador()
    {
        if (principal == null)
        {
            principal = new Principal();
        }
        return principal.marcador;
    }

    public static Historial GetHistorial()
    {
        if (principal == null)
        {
            principal = new Principal();
        }
        return principal.historial;
    }

    public static void AddMoneda()
    {
        if(principal == null)
        {
            principal = new Principal();
        }
        principal.marcador++;
    }

    /// <summary>
    /// Keeps the instance but resets the count and the flag and replaces the Historial, so a new
    /// run starts at level 0 with no choices.
    /// </summary>
    public static void Reset()
    {
        if (principal == null)
        {
            principal = new Principal();
        }
        principal.marcador = 0;
        principal.estado = true;
        principal.historial = new Historial();

    }

    /// <summary>
    /// Returns 1 at level 4 with more than two coins and 0 with two or fewer; for example, 3 coins
    /// gives 1. Before level 4 it returns -1.
    /// </summary>
    public static int VerificarFinal()
    {
        if(principal == null)
        {
            principal = new Principal();
        }

        if (principal.historial.GetNivel() == 4)
        {
            if (principal.marcador > 2)
            {
                return 1; //final bueno
            }
            else if (principal.marcador <= 2)
            {
                return 0; //final malo
            }
        }

	    return -1;

    }
    
}
