/*
 * Records the choice made on each level and which levels are unlocked. Principal holds the single
 * instance, Item writes choices into it, and Pasoniveles reads the flags and the current level.
 */
using System.Collections;
using UnityEngine;

public class Historial 
{

    private ArrayList elecciones;
    private int nivelactual;
    public bool[] nivelesDesbloqueados;

    public Historial()
    {   
        elecciones = new ArrayList();
        nivelactual = 0;
        nivelesDesbloqueados = new bool[5];
        for(int i = 0; i < 5; i++)
        {
            nivelesDesbloqueados[i] = false;
        }
    }

    public ArrayList GetElecciones()
    {
        return elecciones;
    }

    public int GetNivel()
    {
        return nivelactual;
    }

    public void SetNivel(int nivel)
    {
        nivelactual = nivel;
    }

    /// <summary>
    /// Appends the choice and unlocks the current level only while it is below 4, then advances
    /// nivelactual. At level 3 this sets flag 3 and moves to 4, so flag 4 is never set here.
    /// </summary>
    public void registrarEleccion(int eleccion) //0 es articulos, 1 es dinero
    {
        elecciones.Add(eleccion);
        if(nivelactual < 4)
        {
            nivelesDesbloqueados[nivelactual] = true;
        }
        nivelactual++;
    }


    public void mostrarDesbloqueos()
    {
        for(int  i = 0; i < 5; i++)
        {
            Debug.Log(nivelesDesbloqueados[i]);
        }

        
    }

    public void mostrarElecciones()
    {
        string todo = "";
        for(int i  = 0; i < elecciones.Count; i++)
        {
            // Concatenates the choices in order, giving for example "011" for articulo, money,
            // money.
            todo = todo + elecciones[i];
            
        }
        Debug.Log(todo);
        Debug.Log(nivelactual); 
    }





}
