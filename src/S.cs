/*
 * Splash step: five seconds after the scene starts, it loads scene index 1.
 */
using UnityEngine;

public class S : MonoBehaviour
{

    void Start()
    {
        Invoke("LoadMainMenu", 5.0f);
    }
    void LoadMainMenu()
    {
        Application.LoadLevel(1);
    }
}
