/*
 * Acts as the level exit. When something enters and the current level is unlocked, it advances the
 * shared level and loads the next room; after the fourth room, it loads an ending picked by
 * Principal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pasoniveles : MonoBehaviour
{

    public BoxCollider2D boxCollider;
    private Historial h;
    private int nivel;
    private string[] escenas = {"Cuarto1", "Cuarto2", "Cuarto3", "Cuarto4"};
    void Start()
    {
        boxCollider = GetComponent<BoxCollider2D>();
        h = Principal.GetHistorial();
        // The level is read once at Start, so it is the level the scene opened with.
        nivel = h.GetNivel();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (h.nivelesDesbloqueados[nivel])
        {
            nivel++;
            h.SetNivel(nivel);
            if (nivel < 4){
                SceneManager.LoadScene(escenas[nivel]);
            }
	
            // Here VerificarFinal returns 1 with more than two coins, which loads FinalT, and 0
            // otherwise, which loads FinalF.
            if (nivel == 4)
            {
                int bandera = Principal.VerificarFinal();
                if (bandera ==  0)
                {
                    SceneManager.LoadScene("FinalF");
                }

                if (bandera == 1) {
                    SceneManager.LoadScene("FinalT");
                }
            }
        }
    }

}
