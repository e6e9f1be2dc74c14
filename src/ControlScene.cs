using UnityEngine;

public class ControlScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.anyKeyDown)
        {
            // Any key starts the game in the first room after a half-second delay; repeated
            // presses schedule repeated loads.
            Invoke("LoadScene", 0.5f);
        }
    }

    void LoadScene ()
    {
        Application.LoadLevel("Cuarto1");
    }

}
