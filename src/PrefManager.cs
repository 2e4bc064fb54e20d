/*
 * Stores and restores the turn holder, the collected parking tax and a saved-game marker in
 * PlayerPrefs; reading a key that was never set returns 0.
 */
using UnityEngine;

public class PrefManager : MonoBehaviour
{
    public static void SaveTurn()
    {

        // Stores one less than the current holder; GetTurn reads the value back without adding
        // one.
        PlayerPrefs.SetInt("Turn", AppController.currentTurnHolder - 1);

    }

    public static void SaveParkingTax()
    {

        PlayerPrefs.SetInt("ParkingTax", AppController.allTaxCollected);

    }
    public static void GetTurn()
    {

        AppController.currentTurnHolder = PlayerPrefs.GetInt("Turn");

    }
    public static void GetParkingTax()
    {

        AppController.allTaxCollected = PlayerPrefs.GetInt("ParkingTax");

    }

    public static void SetGameSavedValue(int value) {

        PlayerPrefs.SetInt("SaveGame",value); 
    }

    public static int GetGameSavedValue()
    {

        return PlayerPrefs.GetInt("SaveGame");
    }
}
