/*
 * Makes a pickable room object. Entering its trigger reveals go's sprite and writes text for the
 * current level into marcador. Pressing up while still inside records a choice in the shared
 * Historial. The GameObject's name picks the behaviour: "Articulo" records 0, and "Money" records
 * 1 and adds a coin. Observador watches seleccionado to lock both items of a room once either is
 * taken.
 */
using UnityEngine;
using UnityEngine.UI;


public class Item : MonoBehaviour
{
    public BoxCollider2D bc;
    protected bool encima;
    public GameObject go;
    private Historial h;
    public bool seleccionado;
    public Text marcador;
    private int nivel;
    void Start()
    {
        seleccionado = false;
        encima = false;
        bc = GetComponent<BoxCollider2D>();
        // The renderer is added and then hidden, so go shows only while something overlaps this
        // trigger.
        go.AddComponent<SpriteRenderer>();
        go.GetComponent<Renderer>().enabled = false;
        
        
    }
 
    // Update is called once per frame
    void Update()
    {
        h  = Principal.GetHistorial();
        // GetButtonUp fires once on release, and the seleccionado check stops a second press from
        // recording another choice or coin.
        if(encima && !seleccionado && Input.GetButtonUp("Vertical"))
        {
            if (this.name == "Articulo")
            {
                
                h.registrarEleccion(0);
            }
            else if (this.name == "Money")
            {
                h.registrarEleccion(1);
                Principal.AddMoneda();
            }
            seleccionado = true;
        }
    }

    void FixedUpdate()
    {
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        encima = true;
        go.GetComponent<Renderer>().enabled = true;
        h = Principal.GetHistorial();
        // The level is read on each entry to pick the text; a level outside 0 to 3 leaves marcador
        // as it was.
        nivel = h.GetNivel();
        if (this.name == "Articulo")
        {
           
            if (nivel == 0 )
            {
                marcador.text = "Mi abuelo me traía al parque de vez en cuando...\nSolíamos alimentar a las palomas juntos.\nPuedo recogerlo con la flecha arriba o seguir caminando...";
               
            }

            if (nivel == 1)
            {
                marcador.text = "El diario de mi abuela, no está en la mejor condición...\nHay algunas fotos de cuando era niño.\nPuedo recogerlo con la flecha arriba o seguir caminando...";
            }

            if (nivel == 2)
            {
                marcador.text = "Las herramientas de mi abuelo se ven deterioradas...\nRecuerdo que las uso para hacer mi juguete favorito.\nPuedo recogerlo con la flecha arriba o seguir caminando...";
            }


            if (nivel == 3)
            {
                marcador.text = "Una foto de mis abuelos en sus años dorados...\nEllos se amaban mucho.\nPuedo recogerlo con la flecha arriba o seguir caminando...";
            }


        }
        else if (this.name == "Money")
        {

            if (nivel == 0)
            {
                marcador.text = "Hoy es un día muy caliente...\nMe encantaría refrescarme con un copo.\nPuedo recogerlo con la flecha arriba o seguir caminando...";

            }

            if (nivel == 1)
            {
                marcador.text = "El collar de perlas de mi abuela...\nLe solía pertenecer a mi bisabuela, es muy costoso.\nPuedo recogerlo con la flecha arriba o seguir caminando...";
            }

            if (nivel == 2)
            {
                marcador.text = "El carro viejo de mis abuelos, solíamos salir a pasear en él los fines de semana...\nEs un carro muy codiciado por los coleccionistas de automóviles.\nPuedo recogerlo con la flecha arriba o seguir caminando...";
            }


            if (nivel == 3)
            {
                marcador.text = "Un jarrón decorativo, fue un regalo de bodas que recibieron mis abuelos...\nParece que es porcelana, puede que sea valioso.\nPuedo recogerlo con la flecha arriba o seguir caminando...";
            }
        }

    }

    /// <summary>
    /// Leaving hides the sprite and clears the text, and also turns off the up-press check through
    /// encima.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        encima = false;
        go.GetComponent<Renderer>().enabled = false;
        marcador.text = "";
    }
    BoxCollider2D GetCollider()
    {
        return bc;
    }
}
