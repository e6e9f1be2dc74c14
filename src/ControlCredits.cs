using UnityEngine;

public class ControlCredits : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any horizontal input schedules a return to the menu after half a second; holding the key
        // schedules it again every frame.
        if(Input.GetAxis("Horizontal") != 0)
        {
            Invoke("LoadScene", 0.5f);

        }

        if(Input.GetAxis("Vertical") != 0)
        {
            Application.Quit();
        }
    }

    void LoadScene()
    {
 	// Clears score and history so a new run starts from the first room.
 	Principal.Reset();
        Application.LoadLevel("Menu");
    }
}
