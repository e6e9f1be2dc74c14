/*
 * Sets fullscreen 1920x1080 and keeps this object across scene loads.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour
{

    void Awake()
    {
        Screen.SetResolution(1920, 1080, true);
        DontDestroyOnLoad(gameObject);
    }
}
