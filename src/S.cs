using UnityEngine;

/// <summary>
/// Waits five seconds, then loads build index 1.
/// </summary>
public class S : MonoBehaviour
{

    void Start()
    {
        Invoke("Fun", 5.0f);
    }
    void Fun()
    {
        Application.LoadLevel(1);
    }
}
