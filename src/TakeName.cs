/*
 * One player's name field. SaveNames writes the typed text into playerNames at this slot's id, or
 * a default "Player" plus nameHelper+1 when the field is empty.
 */
using UnityEngine;

public class TakeName : MonoBehaviour {
    string PlayerName;
    public int id;
    public int nameHelper;
   
    void Start()
    {
        nameHelper = id;
        // Each instance replaces the shared six-slot array, so names survive only if they are
        // saved after all Starts have run.
        AppController.playerNames = new string[6];
    }
    public void SaveNames()
    {
        if(GetComponent<UnityEngine.UI.InputField>().text!= string.Empty)
        {
        AppController.playerNames[id] = GetComponent<UnityEngine.UI.InputField>().text;
        }
        else
        {
            // For example, nameHelper 2 gives "Player3"; SelectionManager lowers nameHelper
            // beforehand so default numbers skip empty slots.
            AppController.playerNames[id] = "Player" + (nameHelper + 1);
        }
    }
}
