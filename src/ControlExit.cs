using UnityEngine;

public class ControlExit : MonoBehaviour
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
            // Every key press while waiting schedules another load after half a second.
            Invoke("LoadScene", 0.5f);
        }
    }

    void LoadScene()
    {
        Application.LoadLevel("Creditos");
    }
}
