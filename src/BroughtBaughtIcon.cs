using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current turn holder's sprite each time the icon is enabled.
/// </summary>
public class BroughtBaughtIcon : MonoBehaviour {

    public Sprite[] allImages;
    void OnEnable()
    {
        GetComponent<Image>().sprite = this.allImages[AppController.currentTurnHolder];
    }
}
