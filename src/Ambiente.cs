/*
 * Shows the shared coin count from Principal, scaled by 1000, in the marcador text.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ambiente : MonoBehaviour
{
    protected EdgeCollider2D edge;
    protected bool finalizado;
    public Text marcador;
    void Start()
    {
        edge = GetComponent<EdgeCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame; for example, 3 coins displays "3000".
        marcador.text = "" + Principal.GetMarcador()*1000;
    }

    
}
