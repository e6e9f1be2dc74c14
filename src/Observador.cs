/*
 * Ties a room's two items to its exit: the exit trigger stays off until either item is taken.
 */
using UnityEngine;

public class Observador : MonoBehaviour
{
    public Item money;
    public Item articulo;
    public Pasoniveles nivel;
    void Start()
    {
        
        nivel.boxCollider.enabled = false;
    
    }

    // Update is called once per frame
    void Update()
    {
        // Marking both items as selected and disabling their colliders makes the choice exclusive
        // and final for this room.
        if (money.seleccionado || articulo.seleccionado)
        {
            money.seleccionado = true;
            articulo.seleccionado = true;
            
            nivel.boxCollider.enabled = true;  
            money.bc.enabled = false;
            articulo.bc.enabled = false;
        }
    }
}
